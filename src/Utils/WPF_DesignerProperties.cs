using System.ComponentModel;
using System.Windows;

namespace WPF_Compatibility
{
    public static class WPF_DesignerProperties
    {
        /// <summary>
        /// True only while a XAML designer hosts the control.
        /// </summary>
        public static bool IsInDesignTool
        {
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }
    }
}
