using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace AmnesiaOfWho.Screens
{
    [ContentProperty("ScreenContent")]
    public partial class Screen : UserControl
    {
        // Named parts of Screen.xaml, filled at once by InitializeComponent
        Canvas layerBackground;
        ContentPresenter layerForeground;

        /// <summary>
        /// Loads this class's own markup onto the screen and looks its parts up at once: the next
        /// markup loaded onto the same object brings a new name scope.
        /// </summary>
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/AmnesiaOfWho;component/Screens/Screen.xaml", UriKind.Relative));
            layerBackground = (Canvas)FindName("layerBackground");
            layerForeground = (ContentPresenter)FindName("layerForeground");
        }

        public Screen()
        {
            InitializeComponent();
        }

        // This is used for us to destroy resources at screen close (not from garbage collector)
        public virtual void Cleanup() { }

        public virtual void Close()
        {
            this.Cleanup();

            this.OnClosed();
        }

        // Proxy to real content
        public object ScreenContent
        {
            get
            {
                return this.layerForeground.Content;
            }

            set
            {
                // Content set before InitializeComponent has created the presenter is dropped.
                if (this.layerForeground != null)
                    this.layerForeground.Content = value;
            }
        }

        // Event when screen is closed
        public event EventHandler Closed;

        // Event when user wants to go back the menu
        public event EventHandler SelectedMenu;

        public virtual void OnBack()
        {
            this.OnSelectedMenu();
        }

        public virtual Boolean CloseQuery()
        {
            return MessageBox.Show("Are you sure?", "End current game", MessageBoxButton.OKCancel) == MessageBoxResult.OK;
        }
        
        protected virtual void OnClosed()
        {
            if (this.Closed != null)
                this.Closed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Leaving for the menu asks for confirmation first. Cancel means SelectedMenu is not
        /// raised.
        /// </summary>
        public virtual void OnSelectedMenu()
        {
            if (!this.CloseQuery())
                return;

            if (this.SelectedMenu != null)
                this.SelectedMenu(this, EventArgs.Empty);
        }
    }
}
