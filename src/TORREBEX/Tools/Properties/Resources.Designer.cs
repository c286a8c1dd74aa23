namespace TORREBEX.Tools.Properties
{
    /// <summary>
    /// Typed access to Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TORREBEX.Tools.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap TagFile
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("TagFile"); }
        }

        internal static byte[] stacktracewalker_x64
        {
            get { return (byte[])ResourceManager.GetObject("stacktracewalker_x64"); }
        }

        internal static byte[] stacktracewalker_x86
        {
            get { return (byte[])ResourceManager.GetObject("stacktracewalker_x86"); }
        }
    }
}
