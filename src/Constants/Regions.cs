/*
 * Names the Prism regions: Main hosts the shell's pages and SetupRegion hosts the setup pages.
 */
namespace Daltevia.Constants
{
    public class Regions
    {
        public const string Main = "MainRegion";
        public const string SetupRegion = "SetupRegion";
    }
}
