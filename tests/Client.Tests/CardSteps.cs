using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;
using Mileren.MELREZA.Common;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Client.Tests
{
    /// <summary>
    /// Filling a card as the user does: the operation starts through CREATE_SUBJECT (or a saved
    /// card opens through FILL_CARD), and steps run on timer ticks inside the modal loops.
    /// </summary>
    internal static class CardSteps
    {
        private static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;
        private static string folder;

        /// <summary>The program's files beside the tests, a copy of the shipped cache and a new work folder.</summary>
        public static string Install()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\edrRkClient"))
                key.SetValue("Location", Base.TrimEnd('/') + "/");
            Globals.IsNUnitRunned = true;
            AppConfig.Reload();
            DCFactory.FileName = Path.Combine(Base, "Data", "DataObjects.xml");
            string cache = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(Base, "Data", "dictionaries.mdb"), cache);
            DataAdapter.CachePath = cache;
            DataAdapter.LogOn();
            UserSettings.Load();
            folder = UserSettings.Settings["WorkFolder", "Folder"];
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            UserSettings.Settings["WorkFolder", "Folder"] = dir;
            return dir;
        }

        public static void Uninstall(string dir)
        {
            UserSettings.Settings["WorkFolder", "Folder"] = folder;
            Globals.IsNUnitRunned = false;
            AppConfig.Reload();
            Directory.Delete(dir, true);
        }

        public static void Start(double opType)
        {
            ICommand command = Builder.CreateCommand("CREATE_SUBJECT");
            command.ParamSet.Add("op_type", opType);
            command.Execute();
        }

        public static void Open(string card)
        {
            ICommand command = Builder.CreateCommand("FILL_CARD");
            command.ParamSet.Add("FILE_OBJECT", new FileObject { Full_name = card, Name = Path.GetFileName(card) });
            command.Execute();
        }

        public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                T t = c as T;
                if (t != null && (match == null || match(t)))
                    return t;
                t = Find(c, match);
                if (t != null)
                    return t;
            }
            return null;
        }

        /// <summary>The topmost open dialog showing a frame of the given type.</summary>
        public static DialogOkCancel Dialog<T>() where T : FrameBase
        {
            return Application.OpenForms.OfType<DialogOkCancel>().Last(f => f.AttachFrame is T);
        }

        /// <summary>Presses a list's "Додати" (on its tab, shown first), which opens the list's own detail dialog.</summary>
        public static void Add(ListSubjects list)
        {
            for (Control c = list; c != null; c = c.Parent)
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            Find<Button>(list, b => b.Name == "buttonAdd").PerformClick();
        }

        public static void Type(Control root, string tag, string text)
        {
            Find<EditLabel>(root, e => tag.Equals(e.Tag)).Value = text;
        }

        /// <summary>
        /// Runs main, which opens a modal window, with one step per timer tick; a step may open
        /// another modal window, so every tick first starts the next timer. Windows left open are
        /// closed, a question answered No.
        /// </summary>
        public static void Run(Action main, params Action[] steps)
        {
            int i = 0;
            bool finished = false;
            Exception failure = null;
            Action next = null;
            next = () =>
            {
                Timer timer = new Timer { Interval = 300 };
                timer.Tick += delegate
                {
                    timer.Dispose();
                    if (finished)
                        return;
                    next();
                    if (i < steps.Length && failure == null)
                    {
                        try { steps[i++](); }
                        catch (Exception e) { failure = e; }
                    }
                    else
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                            if (f is Question) f.DialogResult = DialogResult.No; else f.Close();
                };
                timer.Start();
            };
            next();
            try { main(); }
            finally { finished = true; }
            if (failure != null)
                throw failure;
            Assert.Equal(steps.Length, i);
        }
    }
}
