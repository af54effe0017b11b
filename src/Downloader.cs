using FPUpdater;
using System.Configuration;
using System.IO;
using System.Net;

namespace DownloadLib
{
    /// <summary>
    /// Fetches files from the pack host, whose base address is the baseURL entry of the app's
    /// config; the active profile's files sit in a folder named after its repo.
    /// </summary>
    class Downloader
    {
        /// <summary>
        /// Replaces file with what url holds; a failed fetch throws and leaves no file behind.
        /// </summary>
        public static void Download(string url, string file)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, file);
                }
            }
            catch
            {
                File.Delete(file);
                throw;
            }
        }

        public static string getBaseURL(string file)
        {
            return ConfigurationManager.AppSettings["baseURL"] + file;
        }

        public static string getURL()
        {
            return getBaseURL(Profile.getRepoName() + "/");
        }

        public static string getURL(string file)
        {
            return getURL() + file;
        }
    }
}
