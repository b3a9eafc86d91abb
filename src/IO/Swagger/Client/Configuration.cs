using System;
using System.Reflection;
using System.Linq;
using System.IO;
using System.Collections.Generic;

namespace IO.Swagger.Client
{
    /// <summary>
    /// Represents a set of configuration settings
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Version of the package.
        /// </summary>
        /// <value>Version of the package.</value>
        public const string Version = "1.0.0";

        /// <summary>
        /// Gets or sets the default API client for making HTTP calls.
        /// </summary>
        /// <value>The default API client.</value>
        public static ApiClient DefaultApiClient = new ApiClient("http://localhost/mydolphinshow");

        /// <summary>
        /// Gets or sets the username (HTTP basic authentication).
        /// </summary>
        /// <value>The username.</value>
        public static string Username;

        /// <summary>
        /// Gets or sets the password (HTTP basic authentication).
        /// </summary>
        /// <value>The password.</value>
        public static string Password;

        /// <summary>
        /// Gets or sets the API key based on the authentication name.
        /// </summary>
        /// <value>The API key.</value>
        public static Dictionary<string, string> ApiKey = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets the prefix (e.g. Token) of the API key based on the authentication name.
        /// </summary>
        /// <value>The prefix of the API key.</value>
        public static Dictionary<string, string> ApiKeyPrefix = new Dictionary<string, string>();

        /// <summary>
        /// Read once when the class initializes; later changes to the system temp path are not
        /// picked up.
        /// </summary>
        private static string m_tempFolderPath = Path.GetTempPath();

        /// <summary>
        /// Gets or sets the temporary folder path to store the files downloaded from the server.
        /// </summary>
        /// <value>Folder path.</value>
        public static String TempFolderPath
        {
            get { return m_tempFolderPath; }
            // Values that are not null or empty get their directory created and a trailing
            // separator if missing. So "cache" is stored as "cache" followed by
            // Path.DirectorySeparatorChar.
            set
            {
                // Null or empty is stored as given, with no directory created and no separator
                // added, so the getter can then return null or empty.
                if (String.IsNullOrEmpty(value))
                {
                    m_tempFolderPath = value;
                    return;
                }

                // create the directory if it does not exist
                if (!Directory.Exists(value))
                    Directory.CreateDirectory(value);

                // check if the path contains directory separator at the end
                if (value[value.Length - 1] == Path.DirectorySeparatorChar)
                    m_tempFolderPath = value;
                else
                    m_tempFolderPath = value + Path.DirectorySeparatorChar;
            }
        }

        // Custom datetime format
        private static string m_dateTimeFormat = "o";

        /// <summary>
        /// Gets or sets the the date time format used when serializing in the ApiClient
        /// By default, it's set to ISO 8601 - "o", for others see:
        /// https://msdn.microsoft.com/en-us/library/system.datetime.tostring(v=vs.110).aspx
        /// No validation is done to ensure that the string you're providing is valid
        /// </summary>
        /// <value>The DateTimeFormat string</value>
        public static String DateTimeFormat
        {
            get { return m_dateTimeFormat; }
            set
            {
                // Null or empty resets to "o", the round-trip format; any other string is stored
                // without checking that it is a valid format.
                if (string.IsNullOrEmpty(value))
                {
                    // Never allow a blank or null string, go back to the default
                    m_dateTimeFormat = "o";
                    return;
                }
                m_dateTimeFormat = value;
            }
        }

        const string ISO8601_DATETIME_FORMAT = "o";    // Using "o" means we're using the round-trip format

        /// <summary>
        /// Returns a string with essential information for debugging.
        /// </summary>
        public static String ToDebugReport()
        {
            String report = "C# SDK (IO.Swagger) Debug Report:\n";
            report += "    OS: " + System.Environment.OSVersion + "\n";
            // First throws InvalidOperationException if the executing assembly does not reference
            // System.Core. The version shown is that reference's, not the running runtime's.
            report += "    .NET Framework Version: " + System.Reflection.Assembly
                .GetExecutingAssembly()
                .GetReferencedAssemblies()
                .Where(x => x.Name == "System.Core")
                .First().Version.ToString() + "\n";
            // Both version lines are fixed text in the report.
            report += "    Version of the API: 0.0.1\n";
            report += "    SDK Package Version: 1.0.0\n";

            return report;
        }
    }
}
