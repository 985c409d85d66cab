// Stand-ins for two utility packages the scripts import but do not call: RosettaUtil's
// TextManager.strings (the localized string table's name) and the SPUtility namespace.
namespace RosettaUtil
{
    public class TextManager
    {
        public class strings { }
    }
}

namespace SPUtility { }
