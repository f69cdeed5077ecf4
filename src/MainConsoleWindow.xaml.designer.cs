#pragma warning disable 1591

namespace iPrintLite {
    
    
    /// <summary>
    /// MainConsoleWindow
    /// </summary>
    public partial class MainConsoleWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        
        #line 2 "..\..\..\MainConsoleWindow.xaml"
        internal iPrintLite.MainConsoleWindow MainConsoleDlg;
        
        #line default
        #line hidden
        
        
        #line 12 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid Main_Grid;
        
        #line default
        #line hidden
        
        
        #line 20 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid WindowLayoutGrid;
        
        #line default
        #line hidden
        
        
        #line 22 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition ColumnLeft;
        
        #line default
        #line hidden
        
        
        #line 23 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition ColumnMain;
        
        #line default
        #line hidden
        
        
        #line 24 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.ColumnDefinition ColumnRight;
        
        #line default
        #line hidden
        
        
        #line 27 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.RowDefinition RowHeader;
        
        #line default
        #line hidden
        
        
        #line 28 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.RowDefinition RowMainPage;
        
        #line default
        #line hidden
        
        
        #line 29 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.RowDefinition RowBottom;
        
        #line default
        #line hidden
        
        
        #line 33 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid Window_Header_Grid;
        
        #line default
        #line hidden
        
        
        #line 74 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Button Button_Cancel;
        
        #line default
        #line hidden
        
        
        #line 89 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Button Button_Minimize;
        
        #line default
        #line hidden
        
        
        #line 103 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid WindowContentGrid;
        
        #line default
        #line hidden
        
        
        #line 108 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid Login_Grid;
        
        #line default
        #line hidden
        
        
        #line 144 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.TextBlock tbUser;
        
        #line default
        #line hidden
        
        
        #line 145 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Button lnkLogin;
        
        #line default
        #line hidden
        
        
        #line 153 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.TextBlock tbLogin;
        
        #line default
        #line hidden
        
        
        #line 159 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid Body_Grid;
        
        #line default
        #line hidden
        
        
        #line 160 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.ListBox lbxPrintDocuments;
        
        #line default
        #line hidden
        
        
        #line 206 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.TextBlock ErrorTextBox;
        
        #line default
        #line hidden
        
        
        #line 212 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid SelectPrinterGrid;
        
        #line default
        #line hidden
        
        
        #line 214 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.ComboBox cmbPrinters;
        
        #line default
        #line hidden
        
        
        #line 237 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.TextBlock tbPrinterStatus;
        
        #line default
        #line hidden
        
        
        #line 247 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid SelectOptionsGrid;
        
        #line default
        #line hidden
        
        
        #line 269 "..\..\..\MainConsoleWindow.xaml"
        internal iPrintLite.NumericUpDown ntxbCopies2;
        
        #line default
        #line hidden
        
        
        #line 276 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.ComboBox cmbPaperSize;
        
        #line default
        #line hidden
        
        
        #line 289 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.ComboBox cmbPageOrientation;
        
        #line default
        #line hidden
        
        
        #line 302 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid WindowFooterGrid;
        
        #line default
        #line hidden
        
        
        #line 326 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Grid Progress_Grid;
        
        #line default
        #line hidden
        
        
        #line 334 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.ProgressBar pbProgress;
        
        #line default
        #line hidden
        
        
        #line 346 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.TextBlock tbJobStatus;
        
        #line default
        #line hidden
        
        
        #line 450 "..\..\..\MainConsoleWindow.xaml"
        internal System.Windows.Controls.Button Print_Button;
        
        #line default
        #line hidden
        
        
        #line 540 "..\..\..\MainConsoleWindow.xaml"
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
            System.Uri resourceLocater = new System.Uri("/iPrintLite;component/mainconsolewindow.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\MainConsoleWindow.xaml"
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
            this.MainConsoleDlg = ((iPrintLite.MainConsoleWindow)(target));
            return;
            case 2:
            this.Main_Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.WindowLayoutGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 4:
            this.ColumnLeft = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 5:
            this.ColumnMain = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 6:
            this.ColumnRight = ((System.Windows.Controls.ColumnDefinition)(target));
            return;
            case 7:
            this.RowHeader = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 8:
            this.RowMainPage = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 9:
            this.RowBottom = ((System.Windows.Controls.RowDefinition)(target));
            return;
            case 10:
            this.Window_Header_Grid = ((System.Windows.Controls.Grid)(target));
            
            #line 42 "..\..\..\MainConsoleWindow.xaml"
            this.Window_Header_Grid.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Window_Header_Grid_MouseLeftButtonDown);
            
            #line default
            #line hidden
            return;
            case 11:
            this.Button_Cancel = ((System.Windows.Controls.Button)(target));
            
            #line 76 "..\..\..\MainConsoleWindow.xaml"
            this.Button_Cancel.Click += new System.Windows.RoutedEventHandler(this.Button_Cancel_Click);
            
            #line default
            #line hidden
            return;
            case 12:
            this.Button_Minimize = ((System.Windows.Controls.Button)(target));
            
            #line 90 "..\..\..\MainConsoleWindow.xaml"
            this.Button_Minimize.Click += new System.Windows.RoutedEventHandler(this.Button_Minimize_Click);
            
            #line default
            #line hidden
            return;
            case 13:
            this.WindowContentGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 14:
            this.Login_Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 15:
            this.tbUser = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 16:
            this.lnkLogin = ((System.Windows.Controls.Button)(target));
            
            #line 145 "..\..\..\MainConsoleWindow.xaml"
            this.lnkLogin.Click += new System.Windows.RoutedEventHandler(this.LoginLogout_Click);
            
            #line default
            #line hidden
            return;
            case 17:
            this.tbLogin = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 18:
            this.Body_Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 19:
            this.lbxPrintDocuments = ((System.Windows.Controls.ListBox)(target));
            return;
            case 21:
            this.ErrorTextBox = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 22:
            this.SelectPrinterGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 23:
            this.cmbPrinters = ((System.Windows.Controls.ComboBox)(target));
            
            #line 219 "..\..\..\MainConsoleWindow.xaml"
            this.cmbPrinters.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.cmbPrinters_SelectionChanged);
            
            #line default
            #line hidden
            return;
            case 24:
            this.tbPrinterStatus = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 25:
            this.SelectOptionsGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 26:
            this.ntxbCopies2 = ((iPrintLite.NumericUpDown)(target));
            return;
            case 27:
            this.cmbPaperSize = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 28:
            this.cmbPageOrientation = ((System.Windows.Controls.ComboBox)(target));
            return;
            case 29:
            this.WindowFooterGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 30:
            this.Progress_Grid = ((System.Windows.Controls.Grid)(target));
            return;
            case 31:
            this.pbProgress = ((System.Windows.Controls.ProgressBar)(target));
            return;
            case 32:
            this.tbJobStatus = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 33:
            this.Print_Button = ((System.Windows.Controls.Button)(target));
            
            #line 450 "..\..\..\MainConsoleWindow.xaml"
            this.Print_Button.Click += new System.Windows.RoutedEventHandler(this.Print_Button_Click);
            
            #line default
            #line hidden
            return;
            case 34:
            this.Close_Button = ((System.Windows.Controls.Button)(target));
            
            #line 541 "..\..\..\MainConsoleWindow.xaml"
            this.Close_Button.Click += new System.Windows.RoutedEventHandler(this.Button_Close_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            if (connectionId == 20) {
                
                #line 166 "..\..\..\MainConsoleWindow.xaml"
                ((System.Windows.Controls.Label)(target)).MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.btnRemove_MouseUp);
                
                #line default
                #line hidden
            }
        }
    }
}

#pragma warning restore 1591
