/*
 * Hosts the desktop print-preferences UI as a listener for printer extension events. At startup
 * one PrinterExtensionManager is created and enabled for each driver GUID in PrinterDriverIDs, and
 * every one of them is routed to the static OnDriverEvent. At exit each manager is unsubscribed
 * and disabled in the same index order. Each event first rebuilds the service locator, which
 * replaces a placeholder logger with a file logger and configures localization and bidi when
 * config.properties is found. A PrintPreferences event then builds the Preferences window, parents
 * it to the event's native window, and shows it modally or modelessly, pulling a modeless window
 * to the foreground.
 */
namespace IXVEVO.BRIBERIX.V4.UI.Desktop
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Windows;
    using System.Windows.Interop;
    using Common.Application.Framework;
    using Common.Services;
    using Common.Services.Bidi;
    using Common.Services.Exceptions;
    using Common.Services.File;
    using Common.Services.Localization;
    using Common.Services.Log;
    using Configuration;

    using PrinterExtensionLibrary;

    /// <summary>
    ///   Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Driver GUIDs, in braced string form, whose events this application listens for. The
        /// manager array is sized from this list's length, so adding or removing an entry changes
        /// registration with no other edits. Startup and exit both walk the list in the same order.
        /// </summary>
        private static readonly string[] PrinterDriverIDs =
            {
                // printer driver GUIDs 
                "{c6494ab7-45b1-44b2-a284-1a924ca45d5c}",
                "{E3AF2D4E-3EBB-4EF4-9E98-A206C9E819CF}",
                "{0391B719-9A31-4BE3-93B9-9235C488BF4B}",
                "{1b88c3e2-93da-4dcf-af1f-7b9fe3150694}",
                "{59b16214-0300-4d47-ad55-8905be10b4e9}",
                "{2eb74afc-ef26-4f69-8e23-94055de0760c}",
                "{a9797a98-73be-4eb8-ba47-ccfd52a7a101}",
                "{91eb5a44-f12c-4a25-9239-1d94da2f3bad}",
                "{13614664-bfdd-412c-b876-30ac85d4118f}",
                "{1d4ab79b-1fe0-46f7-a955-e2fb657c6a2a}",
                "{4cf1921b-3e95-48d2-89e5-e3bcb4d6e9ed}",
                "{53586a42-fc9e-421f-b270-4736e9b2527b}",
                "{5df80c52-2786-4e5c-bdad-e1f06e5cf998}",
                "{c86cbe58-0ccf-4e7b-9284-f2184fdd7d96}",
                "{bf3260ff-3325-4ba0-afc1-b4ffdb104322}",
                "{5994e717-6fef-40df-8c3f-7ecf5c3d2ef6}",
                "{e12ce89b-21ff-4d0c-85f0-2fe956e4e1ad}",
                "{e31f23c1-9838-4253-ab16-a713697f7058}",
                "{48025451-1514-4381-96f7-70a8d8743b18}",
                "{775cd1c5-cd7a-46fc-ad80-c8670164ad61}",
                "{d319e8b6-3916-4d34-b004-a37b62868967}",
                "{1d899153-0dbf-4f4f-a820-521c46fe351e}",
                "{88562f3f-62ae-4f09-b8a3-8134f3c0c762}",
                "{f2b555e7-24cc-419b-af75-776983dbde9e}",
                "{21918ca4-7b00-42ce-b472-942594549653}",
                "{21dd0247-78c7-48b8-a4cd-c25e9192e932}",
                "{9d505c1d-540e-45c6-8a30-f0d83cacbe3d}",
                "{9509b786-a1fe-4c9e-945e-5ee48fb63eaf}",
                "{78cd2322-2cab-4389-a95f-44473130ba3d}",
                "{695d5e1b-eb8d-4ded-ae71-1b75d8bd1569}",
                "{076d2a34-0f2c-4e2d-88c5-322e28cd86f0}",
                "{6EE066CF-1DDD-40CB-8199-187FF13FC532}",
                "{F666E3C3-84A6-4EA5-8717-286E14D692DE}",
                "{D3141A4F-D4F6-4A57-B889-78D74648161A}",
                "{D02E77E5-20A8-4FDD-8D87-B3D97F3FE351}",
                "{11125A0F-2373-4667-9C38-6929FA8F9F36}",
                "{835FA4D9-A2A6-4501-9F4F-A6E7351023BE}",
                "{54dcf4e5-b9df-41f8-9e16-1092c2133340}",
                "{c8cca278-6c0c-49ae-9410-ebbcd716e937}",
                "{0c944d59-157a-46b5-a0f9-3d776b16bb90}",
                "{f6a79b96-b26a-488e-9117-dd5f8a7defaa}",
                "{3a66218b-e0e5-4c74-9f06-5487c0dbf68c}",
                "{f8cc2437-1a77-47ab-8371-fe55a236c63a}",
                "{79d41326-05e4-4668-938d-0e3fc7d16179}",
                "{c0827ca0-d8be-4de6-b055-ae978e324ee1}",
                "{a0714537-1bb4-4259-86d4-2e989fcee504}",
                "{c652cd17-4bcb-4063-9aed-fe012c9d6743}",
                "{913a764b-c4a9-486e-bb9e-68f78051f779}",
                "{9b517c5d-c2ad-4fe8-b936-6b4ac548d8e1}",
                "{6f6ccfd1-265a-439b-b38b-5a29e5c21462}",
                "{44498ff7-3f13-4c3c-8243-e2bb4e81b9d8}",
                "{f398f80d-b40e-4dd2-8241-9cd30467ee9c}",
                "{5699138e-20df-4f8b-9274-47f8a5ecd391}",
                "{dfef0736-9005-4195-934b-a48a6e72adc0}",
                "{5cd609db-1a16-4dfe-adf6-30ec25d89292}",
                "{265424c1-2c91-42e3-9fc4-d683470aa849}",
                "{50179ee8-0ddc-4e1e-b411-c01a619eb249}",
                "{529f3142-5409-48d7-abb1-7341e4471c05}",
                "{36557f4a-c666-4f12-b2a9-e4dd27d6cf8e}",
                "{72c545a8-583e-4642-a188-fd5681541308}",
                "{3af228a5-7930-41fb-9e84-09893acd39a3}",
                "{12431c6c-9418-441b-ae64-4b68de16b591}",
                "{e521db96-4a0f-4855-af14-3659c08372c3}",
                "{adec8e7c-becf-4891-b0e1-57028884b116}",
                "{c83b0308-5b02-4a92-81e7-144da145fdf0}",
                "{bf83b13e-2ada-4aec-8f17-6182cbf01438}",
                "{ca66aef0-8475-4d5c-a31a-c2dc645528f1}",
                "{b9920d4d-9437-4708-a884-2660d4de42a6}",
                "{c6a34df2-3d18-4ad6-ab2f-df4a46311457}",
                "{4f7f6c6e-cb46-466b-bff7-cbf944093f3f}"
            };

        /// <summary>
        /// One manager for each entry of PrinterDriverIDs, at the same index. The array is filled
        /// in Application_Startup and released and nulled in Application_Exit.
        /// </summary>
        private PrinterExtensionManager[] m_manager;

        /// <summary>
        /// Handles driver events from all registered managers. The service locator is rebuilt
        /// before anything is logged, so each event gets fresh service instances and, when the
        /// config file exists, a new log file. Reasons other than PrintPreferences are only logged.
        /// </summary>
        private static void OnDriverEvent(object sender, PrinterExtensionEventArgs eventArgs)
        {
            InitializeServiceLocator();

            ServiceLocator.GetService<ILogger>().WriteInfo("Event received: " + eventArgs.ReasonId);

            if (eventArgs.ReasonId.Equals(PrinterExtensionReason.PrintPreferences))
            {
                var window = new Preferences();
                window.Initialize(eventArgs);
                
                ServiceLocator.GetService<ILogger>().WriteInfo("Print preferences initialization completed successfully");

                // The cast to the concrete UiNavigation holds because InitializeServiceLocator has
                // just mapped that type. Init hands it the application dispatcher.
                var navigation = (UiHelper.UiNavigation)ServiceLocator.GetService<IUiNavigation>();
                navigation.Init(Application.Current.Dispatcher);

                // set the parent window
                var windowInteropHelper = new WindowInteropHelper(window) { Owner = eventArgs.WindowParent };

                // The event decides modality: ShowDialog blocks this handler until the window
                // closes, while Show returns at once.
                if (eventArgs.WindowModal)
                {
                    ServiceLocator.GetService<ILogger>().WriteInfo("Launching Printer Preferences dialog: Modal");
                    window.ShowDialog();
                }
                else
                {
                    ServiceLocator.GetService<ILogger>().WriteInfo("Launching Printer Preferences dialog: NON modal");

                    window.Show();                    
                    NativeMethods.ManagedNativeMethods.FlashWindow(windowInteropHelper.Handle);

                    IntPtr panelHwnd = windowInteropHelper.Handle;
                    IntPtr pforegroundHwnd = NativeMethods.ManagedNativeMethods.GetForegroundWindow();
                     
                    if(panelHwnd != pforegroundHwnd)
                    {
                        uint foregroundThreadId;
                        uint foregroundProcId;
                        uint panelThreaId;
                        uint panelProcId;

                        foregroundThreadId = NativeMethods.ManagedNativeMethods.GetWindowThreadProcessId(pforegroundHwnd, out foregroundProcId);
                        panelThreaId = NativeMethods.ManagedNativeMethods.GetWindowThreadProcessId(panelHwnd, out panelProcId);

                        // GetWindowThreadProcessId returns 0 on failure, and a thread needs no
                        // attaching to itself, so those cases are skipped. Otherwise the
                        // foreground thread's input is attached to the panel's thread just long
                        // enough for SetForegroundWindow to take effect, then detached again.
                        if((foregroundThreadId != 0) && (panelThreaId != 0) && (foregroundThreadId != panelThreaId))
                        {
                            NativeMethods.ManagedNativeMethods.AllowSetForegroundWindow(panelThreaId);
                            NativeMethods.ManagedNativeMethods.AttachThreadInput(foregroundThreadId, panelThreaId, true);
                            NativeMethods.ManagedNativeMethods.SetForegroundWindow(panelHwnd);
                            NativeMethods.ManagedNativeMethods.AttachThreadInput(foregroundThreadId, panelThreaId, false);
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Maps the UI services in an order that lets later steps use earlier ones. The file
        /// manager is needed to open the config file, and a placeholder logger is mapped first so
        /// the not-found branch can log before any file logger exists. On success the logger
        /// mapping is replaced by a FileLogger, and localization and bidi are configured from the
        /// settings. Only FileNotFoundException is handled here; other exceptions reach the caller.
        /// </summary>
        private static void InitializeServiceLocator()
        {
            ServiceLocator.Map<IFileManager>(new FileHelper.DesktopFileManager());
            ServiceLocator.Map<ILocalizationService>(new LocalizationService());
            ServiceLocator.Map<IExceptionService>(new ExceptionService());
            ServiceLocator.Map<ILogger>(new NullLogger());
            ServiceLocator.Map<IUiNavigation>(new UiHelper.UiNavigation());

            // The base folder is <ApplicationData>\IXVEVO\v4lfp. It holds config.properties, with
            // a "logs" subfolder for log files and a "bidi" subfolder for bidi files.
            var fileName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + "IXVEVO" + Path.DirectorySeparatorChar + "v4lfp";
            try
            {
                IFile file = ServiceLocator.GetService<IFileManager>().GetIFile(fileName, "config.properties");

                var appSettings = new ApplicationSettingsService();
                appSettings.ConfigureFromFile(file);

                var logConfiguration = new LogConfiguration(appSettings);

                // The log file name combines a Stopwatch tick count with the process id, so
                // separate events and separate processes get separate files. For example, ticks
                // 5000000 in process 1234 give "5000000-1234.csv".
                var timestamp = string.Format(CultureInfo.InvariantCulture, "{0}-{1}.csv", System.Diagnostics.Stopwatch.GetTimestamp(), Common.Services.NativeMethods.ManagedCommonNativeMethods.CurrentProcessId);
             
                ServiceLocator.Map<ILogger>(new FileLogger(ServiceLocator.GetService<IFileManager>().GetIFile(fileName + Path.DirectorySeparatorChar + "logs", timestamp, true), logConfiguration));

                LocalizationService.Configure(appSettings);

                InitializeBidiService(fileName, appSettings);
            }
            catch (FileNotFoundException)
            {
                // In this branch the file logger is never created and localization is left
                // unconfigured, so this message goes to the placeholder logger mapped above.
                ServiceLocator.GetService<ILogger>().WriteInfo("config file not found");

                // configure BIDI whatever the ResX loaded 
                ServiceLocator.Map<IBidiService>(new BidiService(null));
            }
        }

        /// <summary>
        /// Start Bidi strings service from configuration file setting
        /// </summary>
        /// <param name="path">path of structured file</param>
        /// <param name="appSettings">config object</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We want to capture any exception to catch whereas we could configure fake bidi")]
        private static void InitializeBidiService(string path, ApplicationSettingsService appSettings)
        {
            // get bidirectionality settings
            var bidiString = appSettings.GetSetting("Bidi");
            // Stays null when the setting is missing or empty, or when the lookup throws.
            // BidiService is then built with null, the same as when the config file is absent.
            IFile bidiFile = null;

            // configure BIDI only if name is provided
            if (!string.IsNullOrEmpty(bidiString))
            {
                // Every exception from the lookup is swallowed and leaves bidiFile null, so a bad
                // bidi file name never prevents the service from being mapped.
                try
                {
                    // load file resources and its depedencies in module directory of app data folder
                    bidiFile = ServiceLocator.GetService<IFileManager>().GetIFile(path + Path.DirectorySeparatorChar + "bidi", bidiString);
                }
                catch (Exception) {                        
                    //logging here will create loops

                }
            }

            // configure BIDI whatever the content of the loaded file. 
            //  On error we don't care about logging 
            ServiceLocator.Map<IBidiService>(new BidiService(bidiFile));
        }

        /// <summary>
        /// Creates one manager per driver GUID, subscribes the shared static handler, then enables
        /// events for that GUID. Because the handler is attached before enabling, an event raised
        /// as soon as events are enabled already has a handler. index keeps each manager aligned
        /// with its GUID's position.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // register events for printer-specific GUIDs
            int index = 0;
            var nua = PrinterDriverIDs.Length;
            this.m_manager = new PrinterExtensionManager[nua];

            foreach (string guid in PrinterDriverIDs)
            {
                this.m_manager[index] = new PrinterExtensionManager();
                this.m_manager[index].OnDriverEvent += OnDriverEvent;
                // Guid.Parse accepts the braced form used in the list. It throws FormatException
                // on a malformed entry, which would stop registration of the remaining GUIDs.
                this.m_manager[index].EnableEvents(Guid.Parse(guid));
                index++;                
            }
        }

        /// <summary>
        /// Reverses startup for each index: the handler is removed before events are disabled and
        /// the manager is released. PrinterDriverIDs is walked only to count, which relies on
        /// m_manager holding one entry per GUID from Application_Startup.
        /// </summary>
        private void Application_Exit(object sender, ExitEventArgs e)
        {
            // unregister events for printer-specific GUIDs
            int index = 0;

            foreach (string guid in PrinterDriverIDs)
            {
                this.m_manager[index].OnDriverEvent -= OnDriverEvent;
                this.m_manager[index].DisableEvents();                
                this.m_manager[index] = null;
                index++;
            }
            this.m_manager = null;
        }
    }
}
