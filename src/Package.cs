/*
 * Shape of a package JSON: version, file list, target folder and override flag.
 */
namespace FPUpdater
{
    class Package
    {
        public float version_;
        public string[] files;
        public string target;
        public bool override_;
    }
}
