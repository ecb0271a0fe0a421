/*
 * Builds a managed string from a null-terminated char pointer; the MuM.BuildUp Module1 is empty.
 */
using System;

namespace MuM
{
    public static class Module1
    {
        public static unsafe String mSTR(char* str)
        {
            return new String(str);
        }
    }
}

namespace MuM.BuildUp
{
    public static class Module1
    {
    }
}
