namespace win8startmenu.Properties
{
    using System.Drawing;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan = new ResourceManager("win8startmenu.Properties.Resources", typeof(Resources).Assembly);

        internal static Bitmap winb1
        {
            get { return ((Bitmap)(resourceMan.GetObject("winb1"))); }
        }

        internal static Bitmap winb2
        {
            get { return ((Bitmap)(resourceMan.GetObject("winb2"))); }
        }

        internal static Bitmap winb3
        {
            get { return ((Bitmap)(resourceMan.GetObject("winb3"))); }
        }
    }
}
