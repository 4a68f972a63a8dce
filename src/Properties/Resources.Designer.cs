namespace InteractiveMap.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("InteractiveMap.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap usermark
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("usermark"); }
        }

        internal static System.Drawing.Bitmap unknown
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("unknown"); }
        }

        internal static System.Drawing.Bitmap Star_gold16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Star_gold16"); }
        }
    }
}
