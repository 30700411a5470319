namespace Selnevel.QuickMenu.Showcase.View.Dialog
{
    /// <summary>
    /// Preferences
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class Preferences : global::Selnevel.QuickMenu.Common.Dialog, global::System.Windows.Markup.IComponentConnector
    {
        internal global::Selnevel.QuickMenu.Showcase.View.Dialog.Preferences WindowRoot;
        private bool _contentLoaded;

        public Preferences()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            global::System.Uri resourceLocater = new System.Uri("/VELNENOR;component/view/dialog/preferences.xaml", global::System.UriKind.Relative);

#line 1 "..\..\..\View\Dialog\Preferences.xaml"
            global::System.Windows.Application.LoadComponent(this, resourceLocater);

#line default
#line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
            case 1:
            this.WindowRoot = ((Selnevel.QuickMenu.Showcase.View.Dialog.Preferences)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
