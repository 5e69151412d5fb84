namespace LogView.Browser.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("LogView.Browser.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string Dialog_Load_Log_File_Title => ResourceManager.GetString("Dialog_Load_Log_File_Title", resourceCulture);

        public static string Dialog_Save_File_Name_Title => ResourceManager.GetString("Dialog_Save_File_Name_Title", resourceCulture);

        public static string Dialog_LogSetting_Title => ResourceManager.GetString("Dialog_LogSetting_Title", resourceCulture);

        public static string LogContentType_Common => ResourceManager.GetString("LogContentType_Common", resourceCulture);

        public static string LogContentType_Obfuscation => ResourceManager.GetString("LogContentType_Obfuscation", resourceCulture);
    }
}
