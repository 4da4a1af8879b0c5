// Stands in for the maker's Obdalin framework (Obdalin.ClientLibrary): only what MESPB29 uses.
using System.Collections;
using System.Windows.Forms;

namespace Obdalin.ClientLibrary
{
    public static class ClientParam
    {
        public static Hashtable SendParam;
        public static Hashtable GetParam;

        public static bool IsSuccess
        {
            get { return !GetParam.ContainsKey("ErrorMessage"); }
        }

        public static void InitilizeParam()
        {
            SendParam = new Hashtable();
            GetParam = new Hashtable();
        }
    }

    public static class Clientlib
    {
        public static void ErrorShow(Hashtable getParam)
        {
            MessageBox.Show((string)getParam["ErrorMessage"]);
        }
    }
}
