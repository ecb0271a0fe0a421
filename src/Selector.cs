// Nothing in Selector is called yet; ag is the type of BuildUpUtilities.rootFolder, which nothing reads.
namespace Selector
{
}

public struct ag
{
}
