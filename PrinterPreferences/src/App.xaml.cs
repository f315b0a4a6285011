/*
 * Starts a printer preferences or filename prompt window for a parent print dialog, taking the
 * dialog handle, printer name and window choice from command-line arguments. App_Startup builds
 * the view model and the static config and log, sets the thread culture, then takes a per-printer
 * named mutex; a launch that cannot take it shuts down and brings other instances forward. The
 * launch that takes it disables the dialog, shows the chosen window with the view model as its
 * data context and brings it to the front. CleanUp, run on exit or on an unhandled dispatcher
 * exception, re-enables the dialog and releases the mutex.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Globalization;


namespace PrinterPreferences
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region "Constants"
        /// <summary>EL Length and Velocity equal 2.54 times there value expressed in Inches</summary>
        public const float InchesToMillimeters = 25.4F;  // Length or speed is equal to so many inches.
        #endregion

        #region "Enums"
        #endregion

        #region "Fields"
        /// <summary>
        /// Values of --displayWindow matched in App_Startup; any other value, including none, opens
        /// the preferences window.
        /// </summary>
        private const string PrinterPreferences = "PrinterPreferences";
        private const string PromptFilename = "PromptFilename";
        private const string appGuid = "c0a76b5a-12ab-45c5-b9d9-d693faa6e7b9";

        private Mutex processMutex;
        private bool hasMutex; 
        #endregion

        #region "Events"
        #endregion

        #region "Delegates"
        #endregion

        #region "Properties"
        /// <summary>
        /// Parent print dialog handle from --parentWindow, or 0 when absent; 0 skips every dialog
        /// enable, disable and activation call. MainWindow reads it for its position.
        /// </summary>
        public nint hPrintDialog { get; private set; }

        public PrinterInfoViewModel ViewModel { get; private set; } 

        #region "Static Fields"
        /// <summary>
        /// Static so MainWindow can log through App.Log without an App instance; every use goes
        /// through ?. because Log stays null if creating it fails.
        /// </summary>
        public static Logger? Log;
        public static ModelConfigElements.ModelConfig? ModelConfig;
        public static ModelConfigElements.ConfigManager? PrinterConfigManager;
        #endregion
        #endregion

        #region "Methods"
        /// <summary>
        /// Returns the argument after the first occurrence of key, or an empty string when key is
        /// absent or is the last argument; for example --printerName X yields X. Matching is exact
        /// and case-sensitive.
        /// </summary>
        static string GetCommandLineArg(StartupEventArgs e, string key)
        {
            if (e.Args.Contains(key))
            {
                int index = Array.IndexOf(e.Args, key);
                if (e.Args.Length > index + 1)
                {
                    return e.Args[index + 1];
                }
            }
            return string.Empty;
        }

        private bool IsAnotherInstanceOpen(string printerName) 
        {
            // The Global\ prefix makes the mutex visible across sessions. Including the printer
            // name allows one window per printer; a backslash may not follow the prefix, so a
            // network printer's are replaced. Every launch with an empty printer name shares
            // one mutex.
            string mutexName = @"Global\" + printerName.Replace('\\', '_') + "-" + appGuid;
            processMutex = new(false, mutexName);

            // A zero timeout returns at once. False means another process holds the mutex for this
            // printer, so this one requests shutdown and returns false, and App_Startup then does
            // nothing more.
            if (!processMutex.WaitOne(0, false))
            {
                Application.Current.Shutdown();
                Log?.LogMsg(LogLevels.Production, "Mutex Not Acquired. Shutting Down ...");

                // Every other process with the same executable name is brought forward, not only
                // the one holding this printer's mutex.
                string procName = Process.GetCurrentProcess().ProcessName;
                foreach (Process p in Process.GetProcessesByName(procName))
                {
                    if (p.Id != Process.GetCurrentProcess().Id)
                    {
                        User32Proxy.SetForegroundWindow(p.MainWindowHandle);
                    }
                }
                return false;
            }

            Log?.LogMsg(LogLevels.Production, "Mutex Acquired");
            hasMutex = true;
            return true;
        }

        /// <summary>
        /// For model X-1 this looks for the type PrinterPreferences.CustomControls.X_1TabControl.
        /// When that type is found, an instance of it becomes the window's model tab; otherwise the
        /// window has none. The window is only assigned here and is shown by App_Startup.
        /// </summary>
        private void OpenPrinterPreferences()
        {
            MainWindow window = new();
            string printerModel = ViewModel.Model.PrinterModel.Replace('-', '_');

            Type? type = Type.GetType(string.Format(CultureInfo.InvariantCulture, "PrinterPreferences.CustomControls.{0}TabControl", printerModel));
            if (type != null)
            {
                var tabControl = Activator.CreateInstance(type);
                if (tabControl != null)
                {
                    window.PrinterTabControl = (System.Windows.Controls.TabControl)tabControl;
                }
            }

            MainWindow = window;
            MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void OpenPromptFilename() 
        {
            PromptFilenameWindow window = new();
            MainWindow = window;
            MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }

        private void App_Startup(object sender, StartupEventArgs e)
        {
            DispatcherUnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(PrinterPreferences_DispatcherUnhandledException);
            hPrintDialog = 0;

            string hWndTxt = GetCommandLineArg(e, @"--parentWindow");

            if (hWndTxt != string.Empty)
            {
                // Parsed as hexadecimal, so 1A2B gives 6699; text that is not hex throws
                // FormatException.
                hPrintDialog = Convert.ToInt32(hWndTxt, 16);
            }
            string printerName = GetCommandLineArg(e, @"--printerName");
            
            ViewModel = new(printerName, Log);
            ModelConfig = ViewModel.ModelConfig;
            PrinterConfigManager = new(ModelConfig);
       
            try
            {
                // Any exception here is swallowed, and later Log?. calls then do nothing while Log
                // is null. The file name carries the model name and the day, so each day writes to
                // a new file.
                Log = new($@"{Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)}\Syranex Corp\NextGen Driver\{ViewModel.Model.PrinterModel}\Logs\PrnPref_{DateTime.Now.ToString("yyyyMMdd")}.log", true);
                Log?.InitLogLevel();
                Log?.LogMsg(LogLevels.Production, "App Started");
                // Redirects Console output into the log, which is why CleanUp flushes Console.Out.
                Console.SetOut(Log);
            }
            catch (Exception)
            { }

            string windowToOpen = GetCommandLineArg(e, @"--displayWindow");

            if (windowToOpen != string.Empty) 
            {
                Log?.LogMsg(LogLevels.Production, $"Opening {windowToOpen}...");
            }

            CultureInfo lang = CultureInfo.CurrentUICulture;

            try
            {
                // Copying the UI culture into CurrentCulture makes number formatting and parsing,
                // such as in the length converters, follow the UI language.
                System.Threading.Thread.CurrentThread.CurrentCulture = lang;
                System.Threading.Thread.CurrentThread.CurrentUICulture = lang;
            }
            catch
            {
                Log?.LogMsg(LogLevels.Production, $"Error setting language to {lang?.NativeName}");
            }

            if (IsAnotherInstanceOpen(printerName))
            {
                if (hPrintDialog != 0)
                { 
                    //Disable the print dialog but there might be a syranex message dialog active.  The activate the syranex message dialog or get a disabled ugly appliaction.
                    User32Proxy.EnableWindow(User32Proxy.GetWindow(hPrintDialog, User32Proxy.GetWindowType.GW_CHILD), false);
                    User32Proxy.EnableWindow(hPrintDialog, false);
                }

                switch (windowToOpen)
                {
                    case PrinterPreferences:
                        OpenPrinterPreferences();
                        break;
                    case PromptFilename:
                        OpenPromptFilename();
                        break;
                    default:
                        OpenPrinterPreferences();
                        break;
                }

                if (hasMutex)
                {
                    MainWindow.DataContext = ViewModel;

                    MainWindow.Show();

                    // If the process still has no main window handle after Show, the filename
                    // prompt saves an empty filename through the view model's command, and any
                    // other window shuts the app down.
                    if (Process.GetCurrentProcess().MainWindowHandle == IntPtr.Zero)
                    {
                        Log?.LogMsg(LogLevels.Production, "Main Window Handle is Zero. Exiting ...");

                        if (windowToOpen == PromptFilename)
                        {
                            ViewModel.Model.PromptedFilename = "";
                            ViewModel.SavePromptedFilenameCommand.Execute(null);
                        }
                        else 
                        { 
                            Application.Current.Shutdown();
                        } 
                    }

                    if (MainWindow.WindowState == WindowState.Minimized)
                    {
                        MainWindow.WindowState = WindowState.Normal;
                    }

                    MainWindow.Activate();
                    // Toggling Topmost raises the window above others without leaving it pinned on
                    // top.
                    MainWindow.Topmost = true;
                    MainWindow.Topmost = false;

                    MainWindow.Focus();
                }
            }
        }

        /// <summary>
        /// Logs the crash and restores the dialog and mutex; e.Handled is not set, so the exception
        /// is not marked as handled.
        /// </summary>
        private void PrinterPreferences_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Log?.LogMsg(LogLevels.Panic, $"App Crashed...");
            Log?.LogMsg(LogLevels.Panic, e.Exception.ToString());
            CleanUp();
        }

        private void App_Exit(object sender, EventArgs e)
        {
            if (Log != null)
            {
                Log.LogMsg(LogLevels.Production, $"App Exiting...");
            }
            CleanUp();
        }

        /// <summary>
        /// Undoes what App_Startup did: re-enables the dialog's first child and the dialog, returns
        /// foreground and activation to the dialog, and releases the mutex only if it was acquired.
        /// </summary>
        private void CleanUp()
        {
            if (hPrintDialog != 0) 
            { 
                User32Proxy.EnableWindow(User32Proxy.GetWindow(hPrintDialog, User32Proxy.GetWindowType.GW_CHILD), true);
                User32Proxy.EnableWindow(hPrintDialog, true);
                User32Proxy.SetForegroundWindow(hPrintDialog);
                User32Proxy.SetActiveWindow(hPrintDialog);
            }

            if (hasMutex)
            { 
                processMutex.ReleaseMutex();
            }
            Console.Out.Flush();
        }
        #endregion
    }
}
