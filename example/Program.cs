// The host's part: it creates the device and the platform object, shows the platform in a
// property grid, and serves automation commands read from standard input on a second thread.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using torneTec.Common.InterfaceDefinitions.DeviceInterfacesLib;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.PlatformManagement.Automation;
using torneTec.PlatformObjects;

namespace RapidProExample
{
    /// <summary>
    /// Host of one RapidPro platform object
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// These are static because the command thread reaches them through ServeCommands and
        /// CallAutomation; Main sets all three before the window loads and the thread starts.
        /// </summary>
        private static XGridDevice m_Device;
        private static RapidProPlatform m_Platform;
        private static Form m_Window;

        /// <summary>
        /// Windows Forms needs its UI thread to run in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main()
        {
            // AssignDevice below throws ArgumentException unless this device's DeviceGuid and
            // SubModuleNumber equal the ones RapidProPlatform accepts, so these constructor
            // arguments have to match that platform.
            m_Device = new XGridDevice(new Guid("6798788B-26B5-4ac3-94C3-9F84DEB6AB1D"), 180);
            m_Platform = new RapidProPlatform();
            // Only events whose handler type is exactly EventHandler<EventArgs> get a printing
            // handler; PropertyChanged has another delegate type and is handled separately below.
            // Subscribing before AssignDevice means any such event raised during assignment is
            // already printed.
            foreach (EventInfo platformEvent in typeof(RapidProPlatform).GetEvents().Where(e => e.EventHandlerType == typeof(EventHandler<EventArgs>)))
            {
                // The name is read once, so each handler captures only its own event's string.
                string name = platformEvent.Name;
                platformEvent.AddEventHandler(m_Platform, new EventHandler<EventArgs>((sender, e) => Console.WriteLine("event " + name)));
            }
            m_Platform.AssignDevice(m_Device);

            m_Window = new Form { Text = "RapidPro platform", Width = 500, Height = 600 };
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = m_Platform };
            m_Window.Controls.Add(grid);
            // Commands run on the background thread and can change the platform, so the grid
            // refresh is posted to the window's thread with BeginInvoke instead of being called
            // directly.
            m_Platform.PropertyChanged += (sender, e) =>
            {
                Console.WriteLine("changed " + e.PropertyName);
                m_Window.BeginInvoke((MethodInvoker)grid.Refresh);
            };
            // The thread starts on Load, once the window exists, so its Invoke and BeginInvoke
            // calls have a window to marshal to; IsBackground lets the process exit while the
            // thread is still blocked in ReadLine.
            m_Window.Load += (sender, e) => new Thread(ServeCommands) { IsBackground = true }.Start();
            // Run returns when the window closes, which ServeCommands causes at end of input.
            Application.Run(m_Window);
            return 0;
        }

        /// <summary>
        /// Answers the commands on standard input, one a line; closes the window at the end of input.
        /// </summary>
        private static void ServeCommands()
        {
            string line;
            // ReadLine returns null at end of input, which ends the loop.
            while ((line = Console.In.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                    continue;
                string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    // "device NAME=VALUE" sets a device property; "X=5" stores the int 5, "X=abc"
                    // the string "abc". A line without '=' throws when assignment[1] is read and
                    // is reported by the catch below.
                    if (words[0] == "device")
                    {
                        string[] assignment = line.Substring(words[0].Length).TrimStart().Split(new char[] { '=' }, 2);
                        int number;
                        m_Device.SetProperty(assignment[0], int.TryParse(assignment[1], out number) ? (object)number : assignment[1]);
                    }
                    else if (words[0] == "pages")
                    {
                        // ShowPages creates forms, so it runs on the window's thread; Invoke
                        // blocks until it returns the page type names printed here.
                        Console.WriteLine(line + " = " + (string)m_Window.Invoke(new Func<string>(() => ShowPages(words[1], words[2]))));
                    }
                    else
                    {
                        // The printed label is the text before the first '=' and then before the
                        // first space, so "A.B=5" and "A.B x" both print as "A.B".
                        Console.WriteLine(line.Split('=')[0].Split(' ')[0] + " = " + Format(CallAutomation(line)));
                    }
                }
                catch (Exception exception)
                {
                    // Reflection wraps an exception thrown inside the called member in
                    // TargetInvocationException; unwrapping reports that member's own message. The
                    // loop goes on after any failure.
                    Exception cause = exception is TargetInvocationException ? exception.InnerException : exception;
                    Console.WriteLine(line.Split('=')[0].Split(' ')[0] + " failed: " + cause.Message);
                }
            }
            // Closing is posted to the window's thread, which lets Application.Run in Main return.
            m_Window.BeginInvoke((MethodInvoker)m_Window.Close);
        }

        /// <summary>
        /// Late-bound call by member names on IPmRapidProPlatform: "PATH", "PATH ARG...", "PATH=VALUE"
        /// </summary>
        private static object CallAutomation(string Command)
        {
            // Only the first '=' splits, so a value may itself contain '='.
            string[] assignment = Command.Split(new char[] { '=' }, 2);
            string[] words = assignment[0].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // "A.B.C" reads property A, then B of its result, and treats C as the member to use.
            // Lookup follows the declared property types, so members only on a runtime type are
            // not found, and an unknown step name leaves step null and fails.
            string[] path = words[0].Split('.');
            object target = (IPmRapidProPlatform)m_Platform;
            Type type = typeof(IPmRapidProPlatform);
            for (int i = 0; i < path.Length - 1; ++i)
            {
                PropertyInfo step = type.GetProperty(path[i]);
                target = step.GetValue(target, null);
                type = step.PropertyType;
            }
            string member = path[path.Length - 1];
            PropertyInfo property = type.GetProperty(member);
            // An assignment needs a property as its last member; the value is read back after
            // setting, so the output shows what was stored.
            if (assignment.Length == 2)
            {
                property.SetValue(target, ConvertText(assignment[1], property.PropertyType), null);
                return property.GetValue(target, null);
            }
            if (property != null)
            {
                return property.GetValue(target, null);
            }
            // Reached only when no property has that name; GetMethod throws
            // AmbiguousMatchException for an overloaded name.
            MethodInfo method = type.GetMethod(member);
            if (method == null)
            {
                throw new MissingMemberException(type.Name, member);
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = new object[parameters.Length];
            // Arguments are the words after the path, one per parameter in order; too few words
            // throw IndexOutOfRangeException, extra words are ignored.
            for (int i = 0; i < parameters.Length; ++i)
            {
                arguments[i] = ConvertText(words[i + 1], parameters[i].ParameterType);
            }
            object result = method.Invoke(target, arguments);
            return method.ReturnType == typeof(void) ? "done" : result;
        }

        private static object ConvertText(string Text, Type Type)
        {
            // Enum values parse by member name; other types use the invariant culture, so "1.5"
            // reads with a decimal point in any locale.
            return Type.IsEnum ? Enum.Parse(Type, Text) : Convert.ChangeType(Text, Type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Enum names, arrays joined by ", ", other objects as their public properties
        /// </summary>
        private static string Format(object Value)
        {
            // Any object that is not null, a string, an array or a value type is printed as its
            // public properties, "Name=value" joined by ", ".
            if (Value == null || Value is string || Value is Array || Value.GetType().IsValueType)
                return FormatSimple(Value);
            return string.Join(", ", Value.GetType().GetProperties().Select(p => p.Name + "=" + FormatSimple(p.GetValue(Value, null))));
        }

        private static string FormatSimple(object Value)
        {
            if (Value == null)
                return "null";
            // Elements are joined by their ToString, so nested objects are not expanded.
            if (Value is Array)
                return string.Join(", ", ((Array)Value).Cast<object>());
            return Value.ToString();
        }

        /// <summary>
        /// The host's wizard: shows the pages in a window, one tab a page, and names their types.
        /// </summary>
        private static string ShowPages(string Purpose, string CommandID)
        {
            // A Purpose that names no WizardPurpose member or a CommandID that is not an int
            // throws here; Invoke rethrows it on the command thread, where it prints as "pages
            // failed".
            object[] pages = m_Platform.ProvideWizardPages((WizardPurpose)Enum.Parse(typeof(WizardPurpose), Purpose), int.Parse(CommandID));
            Form wizard = new Form { Text = "Wizard " + Purpose, Width = 400, Height = 300 };
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            // Each page must be a Control or the cast throws; an empty array gives a window with
            // no tabs.
            foreach (Control page in pages)
            {
                TabPage tab = new TabPage(page.GetType().Name);
                page.Dock = DockStyle.Fill;
                tab.Controls.Add(page);
                tabs.TabPages.Add(tab);
            }
            wizard.Controls.Add(tabs);
            // Show is not modal, so Invoke returns at once while the wizard stays open.
            wizard.Show(m_Window);
            return string.Join(", ", pages.Select(p => p.GetType().FullName));
        }
    }
}
