/*
 * Holds configuration values: a configurations folder, a properties file name and a privacy
 * statement.
 */
namespace Daltevia.Models
{
    public class AppConfig
    {
        public string ConfigurationsFolder { get; set; }

        public string AppPropertiesFileName { get; set; }

        public string PrivacyStatement { get; set; }
    }
}
