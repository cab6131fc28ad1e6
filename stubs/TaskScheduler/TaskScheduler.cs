// Stand-in for the TaskScheduler package (namespace Microsoft.Win32.TaskScheduler), the wrapper of
// the Windows Task Scheduler. It has only the members onlineCopyScheduler uses. Like Windows, which
// keeps each registered task as an XML file named after the task, it keeps the tasks of the root
// folder as files in ~/.local/share/Tasks (Environment.SpecialFolder.LocalApplicationData), in the
// Task Scheduler's XML schema. It registers and lists tasks; it does not run them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskTriggerType { Daily = 2 }

    /// <summary>
    /// The connection to the scheduler.
    /// </summary>
    public class TaskService : IDisposable
    {
        public TaskFolder RootFolder { get; } = new TaskFolder();

        public TaskDefinition NewTask()
        {
            return new TaskDefinition();
        }

        /// <summary>
        /// The tasks whose names match the filter.
        /// </summary>
        public Task[] FindAllTasks(Regex filter, bool searchAllFolders = true)
        {
            // Only the root folder's tasks are searched, and searchAllFolders is ignored, unlike
            // the TaskScheduler package, which by default also searches subfolders.
            return RootFolder.Tasks.Where(t => filter.IsMatch(t.Name)).ToArray();
        }

        /// <summary>
        /// An empty body here; the package's TaskService releases its connection to the Task
        /// Scheduler service.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class TaskFolder
    {
        internal static string Katalog => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Tasks");

        internal IEnumerable<Task> Tasks => Directory.Exists(Katalog)
            ? Directory.GetFiles(Katalog).OrderBy(p => p).Select(p => new Task(Path.GetFileName(p), TaskDefinition.Wczytaj(XDocument.Load(p).Root)))
            : new Task[0];

        /// <summary>
        /// Registers the task under the name, replacing one of the same name.
        /// </summary>
        public Task RegisterTaskDefinition(string path, TaskDefinition definition)
        {
            Directory.CreateDirectory(Katalog);
            File.WriteAllText(Path.Combine(Katalog, path), definition.XmlText);
            return new Task(path, definition);
        }

        public void DeleteTask(string name, bool exceptionOnNotExists = true)
        {
            string plik = Path.Combine(Katalog, name);
            if (!File.Exists(plik) && exceptionOnNotExists)
                throw new FileNotFoundException("The task does not exist", name);
            File.Delete(plik);
        }
    }

    public class Task
    {
        internal Task(string name, TaskDefinition definition)
        {
            Name = name;
            Definition = definition;
        }

        public string Name { get; }
        public TaskDefinition Definition { get; }
    }

    public class TaskDefinition
    {
        static readonly XNamespace ns = "http://schemas.microsoft.com/windows/2004/02/mit/task";

        public RegistrationInfo RegistrationInfo { get; } = new RegistrationInfo();
        public TriggerCollection Triggers { get; } = new TriggerCollection();
        public ActionCollection Actions { get; } = new ActionCollection();

        /// <summary>
        /// The task in the Task Scheduler's XML schema.
        /// </summary>
        public string XmlText => new XElement(ns + "Task", new XAttribute("version", "1.2"),
            new XElement(ns + "RegistrationInfo", new XElement(ns + "Author", RegistrationInfo.Author), new XElement(ns + "Description", RegistrationInfo.Description)),
            new XElement(ns + "Triggers", Triggers.Select(t => new XElement(ns + "CalendarTrigger",
                new XElement(ns + "StartBoundary", t.StartBoundary.ToString("s")),
                new XElement(ns + "ScheduleByDay", new XElement(ns + "DaysInterval", ((DailyTrigger)t).DaysInterval))))),
            new XElement(ns + "Actions", new XAttribute("Context", "Author"), Actions.Select(a => new XElement(ns + "Exec",
                new XElement(ns + "Command", a.Path), new XElement(ns + "Arguments", a.Arguments), new XElement(ns + "WorkingDirectory", a.WorkingDirectory))))
            ).ToString();

        internal static TaskDefinition Wczytaj(XElement x)
        {
            TaskDefinition td = new TaskDefinition();
            td.RegistrationInfo.Author = (string)x.Element(ns + "RegistrationInfo")?.Element(ns + "Author");
            td.RegistrationInfo.Description = (string)x.Element(ns + "RegistrationInfo")?.Element(ns + "Description");
            foreach (XElement t in x.Element(ns + "Triggers")?.Elements(ns + "CalendarTrigger") ?? new XElement[0])
                td.Triggers.Add(new DailyTrigger { StartBoundary = (DateTime)t.Element(ns + "StartBoundary"), DaysInterval = (short)t.Element(ns + "ScheduleByDay").Element(ns + "DaysInterval") });
            foreach (XElement a in x.Element(ns + "Actions")?.Elements(ns + "Exec") ?? new XElement[0])
                td.Actions.Add(new ExecAction((string)a.Element(ns + "Command"), (string)a.Element(ns + "Arguments"), (string)a.Element(ns + "WorkingDirectory")));
            return td;
        }
    }

    public class RegistrationInfo
    {
        public string Author { get; set; }
        public string Description { get; set; }
    }

    public abstract class Trigger
    {
        public DateTime StartBoundary { get; set; } = DateTime.Now;
        public abstract TaskTriggerType TriggerType { get; }
    }

    /// <summary>
    /// Runs the task every DaysInterval days from StartBoundary.
    /// </summary>
    public class DailyTrigger : Trigger
    {
        public short DaysInterval { get; set; } = 1;
        public override TaskTriggerType TriggerType => TaskTriggerType.Daily;
    }

    public class TriggerCollection : IEnumerable<Trigger>
    {
        readonly List<Trigger> lista = new List<Trigger>();

        public Trigger Add(Trigger trigger)
        {
            lista.Add(trigger);
            return trigger;
        }

        public IEnumerator<Trigger> GetEnumerator() => lista.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => lista.GetEnumerator();
    }

    /// <summary>
    /// Starts a program with its arguments in its working directory.
    /// </summary>
    public class ExecAction
    {
        public ExecAction(string path, string arguments = null, string workingDirectory = null)
        {
            Path = path;
            Arguments = arguments;
            WorkingDirectory = workingDirectory;
        }

        public string Path { get; set; }
        public string Arguments { get; set; }
        public string WorkingDirectory { get; set; }
    }

    public class ActionCollection : IEnumerable<ExecAction>
    {
        readonly List<ExecAction> lista = new List<ExecAction>();

        public ExecAction Add(ExecAction action)
        {
            lista.Add(action);
            return action;
        }

        public IEnumerator<ExecAction> GetEnumerator() => lista.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => lista.GetEnumerator();
    }
}
