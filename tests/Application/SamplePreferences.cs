using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using IXVEVO.BRIBERIX.V4.Common.Application.ConstraintAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.DataAccess;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Services;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi;
using IXVEVO.BRIBERIX.V4.Common.Services.Exceptions;
using IXVEVO.BRIBERIX.V4.Common.Services.File;
using IXVEVO.BRIBERIX.V4.Common.Services.Localization;
using IXVEVO.BRIBERIX.V4.Common.Services.Log;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;
using IXVEVO.BRIBERIX.V4.UI.Desktop.Configuration;
using IXVEVO.BRIBERIX.V4.UI.Desktop.FileHelper;
using IXVEVO.BRIBERIX.V4.UI.Desktop.ViewModel;
using PrinterExtensionLibrary;

namespace Tests.Application
{
    /// <summary>
    /// The preferences of the stand-in's sample printer, joined as 002's App.OnDriverEvent and
    /// Preferences.Initialize join them, over a copy of stubs/SamplePrinter.
    /// </summary>
    internal sealed class SamplePreferences : IDisposable
    {
        public static readonly string SampleFolder = Path.Combine(AppContext.BaseDirectory, "SamplePrinter");

        public readonly string Folder;
        public readonly PrinterExtensionEventArgs EventArgs;
        public readonly PrintHelper PrintHelper;
        public readonly DriverState State;
        public readonly MainPreferencesViewModel ViewModel;
        public readonly UserClick User = new UserClick();
        public bool Closed;
        private readonly UiThread m_uiThread = new UiThread();
        private readonly SynchronizationContext m_previousContext = SynchronizationContext.Current;

        /// <param name="prepare">Edits the copied printer folder before the event is loaded.</param>
        public SamplePreferences(Action<string> prepare = null)
            : this(CopySample(prepare))
        {
        }

        /// <summary>
        /// Reopens the preferences on a folder, as the print system does with the kept ticket.
        /// </summary>
        public SamplePreferences(string folder)
        {
            Folder = folder;
            SynchronizationContext.SetSynchronizationContext(m_uiThread);

            // App.InitializeServiceLocator with no config.properties.
            ServiceLocator.Map<IFileManager>(new DesktopFileManager());
            ServiceLocator.Map<ILocalizationService>(new LocalizationService());
            ServiceLocator.Map<IExceptionService>(new ExceptionService());
            ServiceLocator.Map<ILogger>(new NullLogger());
            ServiceLocator.Map<IUiNavigation>(User);
            ServiceLocator.Map<IBidiService>(new BidiService(null));

            EventArgs = SamplePrinter.Load(folder);

            // Preferences.Initialize.
            PrintHelper = new PrintHelper(new DesktopContext(EventArgs));
            State = new DriverState();
            var driverService = new DriverProperties(PrintHelper);
            var constraintManager = new ConstraintChainManager(State);
            ViewModel = new MainPreferencesViewModel(PrintHelper, constraintManager, State, driverService);
            ViewModel.RequestClose += (sender, args) => Closed = true;
        }

        /// <summary>
        /// OK: saves every feature, validates and commits the ticket, completes the request.
        /// </summary>
        public XDocument PressOk()
        {
            RunPending();
            ViewModel.OkCommand.Execute(null);
            Xunit.Assert.True(Closed);
            return XDocument.Load(Path.Combine(Folder, "ticket.xml"));
        }

        /// <summary>
        /// The option a ticket selects for a feature, as its local name.
        /// </summary>
        public static string Option(XDocument ticket, string feature)
        {
            var featureElement = ticket.Descendants(Psf + "Feature")
                .First(element => LocalName((string)element.Attribute("name")) == feature);
            return LocalName((string)featureElement.Element(Psf + "Option").Attribute("name"));
        }

        /// <summary>
        /// The option the sample printer's own ticket selects for a feature.
        /// </summary>
        public static string SampleOption(string feature)
        {
            return Option(XDocument.Load(Path.Combine(SampleFolder, "ticket.xml")), feature);
        }

        /// <summary>
        /// Selects an option, by qualified name such as "psk:CustomSquare", in a folder's ticket.xml.
        /// </summary>
        public static void SetTicketOption(string folder, string feature, string option)
        {
            var path = Path.Combine(folder, "ticket.xml");
            var ticket = XDocument.Load(path);
            var featureElement = ticket.Descendants(Psf + "Feature")
                .First(element => LocalName((string)element.Attribute("name")) == feature);
            featureElement.Element(Psf + "Option").ReplaceWith(new XElement(Psf + "Option", new XAttribute("name", option)));
            ticket.Save(path);
        }

        /// <summary>
        /// Runs the work posted to the window's thread (the queue's bidi answers and what awaits
        /// them) until the condition holds, at most five seconds.
        /// </summary>
        public bool Pump(Func<bool> until)
        {
            return m_uiThread.Pump(until);
        }

        /// <summary>
        /// Runs what waits on the window's thread, as the dispatcher does before the next click.
        /// </summary>
        public void RunPending()
        {
            m_uiThread.Pump(() => m_uiThread.IsIdle);
        }

        public void Dispose()
        {
            SynchronizationContext.SetSynchronizationContext(m_previousContext);
            Directory.Delete(Folder, true);
        }

        private static readonly XNamespace Psf = "http://schemas.microsoft.com/windows/2003/08/printing/printschemaframework";

        private static string LocalName(string qualifiedName)
        {
            return qualifiedName.Substring(qualifiedName.IndexOf(':') + 1);
        }

        private static string CopySample(Action<string> prepare)
        {
            var folder = Path.Combine(Path.GetTempPath(), "sample-printer-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (var file in Directory.GetFiles(SampleFolder))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            if (prepare != null)
            {
                prepare(folder);
            }
            return folder;
        }

        /// <summary>
        /// The window's thread: as WPF's dispatcher does, it runs posted work one item at a time on
        /// the thread that built the preferences, here only when the test pumps it.
        /// </summary>
        private sealed class UiThread : SynchronizationContext
        {
            private readonly Queue<Action> m_work = new Queue<Action>();

            public override void Post(SendOrPostCallback callback, object state)
            {
                lock (m_work)
                {
                    m_work.Enqueue(() => callback(state));
                }
            }

            public bool IsIdle
            {
                get { lock (m_work) { return m_work.Count == 0; } }
            }

            public bool Pump(Func<bool> until)
            {
                var deadline = DateTime.UtcNow.AddSeconds(5);
                while (!until())
                {
                    Action work = null;
                    lock (m_work)
                    {
                        if (m_work.Count > 0)
                        {
                            work = m_work.Dequeue();
                        }
                    }
                    if (work != null)
                    {
                        work();
                    }
                    else if (DateTime.UtcNow > deadline)
                    {
                        return false;
                    }
                    else
                    {
                        Thread.Sleep(10);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// The user's click in the constraint dialog: the only double, in place of 002's
        /// UiNavigation, which shows a WPF message box; like it, it hands work to the window's
        /// thread.
        /// </summary>
        internal sealed class UserClick : IUiNavigation
        {
            public ButtonPressed Answer = ButtonPressed.ButtonTypeOk;
            public int DialogsShown;
            public string LastContent;
            public ConstraintDialogCategory LastCategory;
            public bool LastCancelSupported;

            public Task SetTaskToDispatcher(Action dispatcherTask)
            {
                var done = new TaskCompletionSource<bool>();
                SynchronizationContext.Current.Post(state => { dispatcherTask(); done.SetResult(true); }, null);
                return done.Task;
            }

            public void ShowConstraintModalDialog(string title, string content, bool isCancelSupported, ConstraintDialogCategory type, Action<object, ButtonPressed> onDialogClosed)
            {
                DialogsShown++;
                LastContent = content;
                LastCategory = type;
                LastCancelSupported = isCancelSupported;
                onDialogClosed(this, Answer);
            }
        }
    }
}
