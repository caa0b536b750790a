namespace ScriptHost
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "18.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class StringResources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal StringResources()
        {
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("belberex.Logic.Scripting.Resources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static string Active
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString0(), resourceCulture);
            }
        }
        internal static string Clear_Outputs
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString1(), resourceCulture);
            }
        }
        internal static string Debug
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString2(), resourceCulture);
            }
        }
        internal static string Error
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString3(), resourceCulture);
            }
        }
        internal static string Error_Text
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString4(), resourceCulture);
            }
        }
        internal static string Execution_Time__s_
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString5(), resourceCulture);
            }
        }
        internal static string Inputs
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString6(), resourceCulture);
            }
        }
        internal static string Language
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString7(), resourceCulture);
            }
        }
        internal static string Outputs
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString8(), resourceCulture);
            }
        }
        internal static string Port_count_out_of_range__1__50__
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString9(), resourceCulture);
            }
        }
        internal static string Ports_not_initialized_
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString10(), resourceCulture);
            }
        }
        internal static string Script
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString11(), resourceCulture);
            }
        }
        internal static string SharedStateKey
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString12(), resourceCulture);
            }
        }
        internal static string There_is_a_newer_Scripting_Logic_Node_version_available_
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString13(), resourceCulture);
            }
        }
        internal static string Timeout__s_
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString14(), resourceCulture);
            }
        }
        internal static string Trigger
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString15(), resourceCulture);
            }
        }
        internal static string Update_Available
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString16(), resourceCulture);
            }
        }
        internal static string Update_Notification
        {
            get
            {
                return ResourceManager.GetString(Strings.StringTable.GetString17(), resourceCulture);
            }
        }
    }
}
