/*
 * Declares an internal NetworkHelper class that has no members.
 */
namespace Daltevia
{
    internal class NetworkHelper
    {
    }
}
