/*
 * Data shapes for the feature list: named features, their extra packages and default state.
 */
namespace FPUpdater
{
    class Feature
    {
        public string name;
        public string[] packages;
        public bool default_ = false;
    }
    class Features
    {
        public Feature[] features;
    }
}
