namespace Bralalin.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Resources.resx. connect.png and disconnect.png are blank
    /// placeholder images.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Bralalin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap connect
        {
            get { return (Bitmap)ResourceManager.GetObject("connect"); }
        }

        internal static Bitmap disconnect
        {
            get { return (Bitmap)ResourceManager.GetObject("disconnect"); }
        }
    }
}
