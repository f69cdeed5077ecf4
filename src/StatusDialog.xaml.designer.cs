#pragma warning disable 1591

namespace iPrintLite {
    
    
    /// <summary>
    /// StatusDialog
    /// </summary>
    public partial class StatusDialog : global::iPrintLite.Common.ProgressStatusWindow, System.Windows.Markup.IComponentConnector {
        
        
        #line 2 "..\..\..\StatusDialog.xaml"
        internal iPrintLite.StatusDialog StatusDlg;
        
        #line default
        #line hidden
        
        
        #line 13 "..\..\..\StatusDialog.xaml"
        internal System.Windows.Controls.Grid Layout_Grid;
        
        #line default
        #line hidden
        
        
        #line 23 "..\..\..\StatusDialog.xaml"
        internal System.Windows.Controls.Grid Header_Grid;
        
        #line default
        #line hidden
        
        
        #line 31 "..\..\..\StatusDialog.xaml"
        internal System.Windows.Controls.Grid Body_Grid;
        
        #line default
        #line hidden
        
        
        #line 38 "..\..\..\StatusDialog.xaml"
        internal System.Windows.Controls.DataGrid dtgDocs;
        
        #line default
        #line hidden
        
        
        #line 49 "..\..\..\StatusDialog.xaml"
        internal System.Windows.Controls.Grid Footer_Grid;
        
        #line default
        #line hidden
        
        
        #line 105 "..\..\..\StatusDialog.xaml"
        internal System.Windows.Controls.Button Close_Button;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/iPrintLite;component/view/statusdialog.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\StatusDialog.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.StatusDlg = ((iPrintLite.StatusDialog)(target));
            return;
            case 2:
            this.Layout_Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.Header_Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 4:
            this.Body_Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 5:
            this.dtgDocs = ((System.Windows.Controls.DataGrid)(target));
            return;
            case 6:
            this.Footer_Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 7:
            this.Close_Button = ((System.Windows.Controls.Button)(target));
            
            #line 107 "..\..\..\StatusDialog.xaml"
            this.Close_Button.Click += new System.Windows.RoutedEventHandler(this.Close_Button_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
