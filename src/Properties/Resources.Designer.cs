namespace StockManager.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("StockManager.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        private static global::System.Drawing.Icon GetIcon(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Icon)(obj));
        }

        internal static global::System.Drawing.Bitmap _3floppy_unmount_16x16
        {
            get { return GetBitmap("_3floppy_unmount_16x16"); }
        }

        internal static global::System.Drawing.Bitmap Add_16x16
        {
            get { return GetBitmap("Add_16x16"); }
        }

        internal static global::System.Drawing.Bitmap Cancel_16x16
        {
            get { return GetBitmap("Cancel_16x16"); }
        }

        internal static global::System.Drawing.Icon cancel1
        {
            get { return GetIcon("cancel1"); }
        }

        internal static global::System.Drawing.Bitmap Close_16x16
        {
            get { return GetBitmap("Close_16x16"); }
        }

        internal static global::System.Drawing.Bitmap Close_16x161
        {
            get { return GetBitmap("Close_16x161"); }
        }

        internal static global::System.Drawing.Bitmap Close_16x1611
        {
            get { return GetBitmap("Close_16x1611"); }
        }

        internal static global::System.Drawing.Bitmap Delete_16x16
        {
            get { return GetBitmap("Delete_16x16"); }
        }

        internal static global::System.Drawing.Icon delete1
        {
            get { return GetIcon("delete1"); }
        }

        internal static global::System.Drawing.Bitmap down_16x16
        {
            get { return GetBitmap("down_16x16"); }
        }

        internal static global::System.Drawing.Bitmap iCal_48x48
        {
            get { return GetBitmap("iCal_48x48"); }
        }

        internal static global::System.Drawing.Bitmap Info_16x16
        {
            get { return GetBitmap("Info_16x16"); }
        }

        internal static global::System.Drawing.Bitmap md_04_08_logo_off
        {
            get { return GetBitmap("md_04_08_logo_off"); }
        }

        internal static global::System.Drawing.Bitmap md_04_08_logo_off1
        {
            get { return GetBitmap("md_04_08_logo_off1"); }
        }

        internal static global::System.Drawing.Bitmap md_04_08_logo_on
        {
            get { return GetBitmap("md_04_08_logo_on"); }
        }

        internal static global::System.Drawing.Bitmap md_04_08_logo_on1
        {
            get { return GetBitmap("md_04_08_logo_on1"); }
        }

        internal static global::System.Drawing.Bitmap md_05_04_logo_off
        {
            get { return GetBitmap("md_05_04_logo_off"); }
        }

        internal static global::System.Drawing.Bitmap md_05_04_logo_on
        {
            get { return GetBitmap("md_05_04_logo_on"); }
        }

        internal static global::System.Drawing.Bitmap md_06_03_logo_on
        {
            get { return GetBitmap("md_06_03_logo_on"); }
        }

        internal static global::System.Drawing.Bitmap md_06_03_logo_on1
        {
            get { return GetBitmap("md_06_03_logo_on1"); }
        }

        internal static global::System.Drawing.Bitmap md_06_05_logo_on
        {
            get { return GetBitmap("md_06_05_logo_on"); }
        }

        internal static global::System.Drawing.Bitmap md_06_06_logo_on
        {
            get { return GetBitmap("md_06_06_logo_on"); }
        }

        internal static global::System.Drawing.Bitmap md_06_07_logo_off
        {
            get { return GetBitmap("md_06_07_logo_off"); }
        }

        internal static global::System.Drawing.Bitmap md_06_07_logo_on
        {
            get { return GetBitmap("md_06_07_logo_on"); }
        }

        internal static global::System.Drawing.Bitmap md_06_07_logo_on1
        {
            get { return GetBitmap("md_06_07_logo_on1"); }
        }

        internal static global::System.Drawing.Bitmap md_07_01_logo_on
        {
            get { return GetBitmap("md_07_01_logo_on"); }
        }

        internal static global::System.Drawing.Bitmap md_07_02_logo_on
        {
            get { return GetBitmap("md_07_02_logo_on"); }
        }

        internal static global::System.Drawing.Bitmap md_login_logo_on
        {
            get { return GetBitmap("md_login_logo_on"); }
        }

        internal static global::System.Drawing.Bitmap microscope_48
        {
            get { return GetBitmap("microscope_48"); }
        }

        internal static global::System.Drawing.Bitmap money_48x48
        {
            get { return GetBitmap("money_48x48"); }
        }

        internal static global::System.Drawing.Bitmap nbPrint
        {
            get { return GetBitmap("nbPrint"); }
        }

        internal static global::System.Drawing.Bitmap Ok_16x16
        {
            get { return GetBitmap("Ok_16x16"); }
        }

        internal static global::System.Drawing.Bitmap package_development_48x48
        {
            get { return GetBitmap("package_development_48x48"); }
        }

        internal static global::System.Drawing.Bitmap Pen_16x16
        {
            get { return GetBitmap("Pen_16x16"); }
        }

        internal static global::System.Drawing.Bitmap Printer_16x16_2
        {
            get { return GetBitmap("Printer_16x16_2"); }
        }

        internal static global::System.Drawing.Bitmap Printer_16x16_21
        {
            get { return GetBitmap("Printer_16x16_21"); }
        }

        internal static global::System.Drawing.Bitmap Printer_16x16_211
        {
            get { return GetBitmap("Printer_16x16_211"); }
        }

        internal static global::System.Drawing.Bitmap Printer_16x16_22
        {
            get { return GetBitmap("Printer_16x16_22"); }
        }

        internal static global::System.Drawing.Bitmap scanner_48
        {
            get { return GetBitmap("scanner_48"); }
        }

        internal static global::System.Drawing.Bitmap search_16x16
        {
            get { return GetBitmap("search_16x16"); }
        }

        internal static global::System.Drawing.Bitmap up_16x16
        {
            get { return GetBitmap("up_16x16"); }
        }

        internal static global::System.Drawing.Bitmap wi0054_48
        {
            get { return GetBitmap("wi0054_48"); }
        }

        internal static global::System.Drawing.Bitmap wi0054_481
        {
            get { return GetBitmap("wi0054_481"); }
        }

        internal static global::System.Drawing.Bitmap wi0062_48
        {
            get { return GetBitmap("wi0062_48"); }
        }

        internal static global::System.Drawing.Bitmap wi0062_481
        {
            get { return GetBitmap("wi0062_481"); }
        }

        internal static global::System.Drawing.Bitmap wi0063_48
        {
            get { return GetBitmap("wi0063_48"); }
        }

        internal static global::System.Drawing.Bitmap wi0063_481
        {
            get { return GetBitmap("wi0063_481"); }
        }

        internal static global::System.Drawing.Bitmap wi0064_48
        {
            get { return GetBitmap("wi0064_48"); }
        }

        internal static global::System.Drawing.Bitmap wi0064_481
        {
            get { return GetBitmap("wi0064_481"); }
        }

        internal static global::System.Drawing.Bitmap wi0122_48
        {
            get { return GetBitmap("wi0122_48"); }
        }

        internal static global::System.Drawing.Bitmap wi0122_481
        {
            get { return GetBitmap("wi0122_481"); }
        }

        internal static global::System.Drawing.Bitmap wi0122_4811
        {
            get { return GetBitmap("wi0122_4811"); }
        }

        internal static global::System.Drawing.Bitmap wordprocessing_48x48
        {
            get { return GetBitmap("wordprocessing_48x48"); }
        }

        internal static global::System.Drawing.Bitmap wordprocessing_48x481
        {
            get { return GetBitmap("wordprocessing_48x481"); }
        }

        internal static global::System.Drawing.Bitmap Zoom_16x16
        {
            get { return GetBitmap("Zoom_16x16"); }
        }

        internal static global::System.Drawing.Bitmap Zoom_16x161
        {
            get { return GetBitmap("Zoom_16x161"); }
        }
    }
}
