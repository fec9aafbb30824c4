using System;
using System.ComponentModel;
using System.Reflection;
using Jury.WPF.Utility;

namespace Jury.WPF.ViewModels
{
    public class AboutViewModel : ViewModelBase, INotifyPropertyChanged
    {

        public event PropertyChangedEventHandler PropertyChanged;

        public string Copyright
        {
            get
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                object[] objs = assembly.GetCustomAttributes(false);
                foreach (object obj in objs)
                {
                    // Matches the exact attribute type, not subclasses, and returns the first one
                    // found; an assembly without the attribute yields an empty string.
                    if (obj.GetType() == typeof(AssemblyCopyrightAttribute))
                    {
                        AssemblyCopyrightAttribute asmTitle = (AssemblyCopyrightAttribute)obj;
                        return asmTitle.Copyright;
                    }
                }

                return string.Empty;
            }
        }

        public string VersionInfo
        {
            get
            {
                return "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        #region Constructor
        public AboutViewModel()
        {
            
        }
        #endregion
        

    }
}
