using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quatania.PaletteMenu.Tests
{
    /// <summary>
    /// Plays the host for each test: a folder of menu files named through CD_PATH, an initialised
    /// host in the ST environment, a current drawing, and its command line captured.
    /// </summary>
    public abstract class Host : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "cdmenu-" + Guid.NewGuid().ToString("N"));
        protected readonly StringWriter CommandLine = new StringWriter();
        protected readonly Document Drawing;
        private readonly TextWriter stdout = Console.Out;

        protected Host()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("CD_PATH", Folder);
            Environment.SetEnvironmentVariable("CD_INIZIALIZZATO", null);
            Environment.SetEnvironmentVariable("CD_AMBIENTE", null);
            MenuManager.OnlyIconsGroup = false;
            MenuManager.Hgroup = 28;
            new MenuManager(new TranslationManager(), null).ResetListe();
            Console.SetOut(CommandLine);
            Drawing = DocumentManager.Add("Drawing" + Guid.NewGuid().ToString("N").Substring(0, 4));
        }

        protected static DocumentCollection DocumentManager
        {
            get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager; }
        }

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            if (Drawing.Database != null)
                Drawing.CloseAndDiscard();
            Console.SetOut(stdout);
            Directory.Delete(Folder, true);
        }

        protected void WriteMenuFile(string text)
        {
            File.WriteAllText(Path.Combine(Folder, "cd-c.mns"), text, new UTF8Encoding(true));
        }

        protected void CopySampleMenuFile()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "cd-c.mns"), Path.Combine(Folder, "cd-c.mns"));
        }

        /// <summary>
        /// StartMenu as the host calls it; the palette set's window, or null.
        /// </summary>
        protected Form StartMenu()
        {
            CDPaletteCommand.StartMenu(0);
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().LastOrDefault();
        }

        protected Form StartWithSample()
        {
            CopySampleMenuFile();
            return StartMenu();
        }

        protected static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        protected static ToolStripItem Item(Control parent, string toolStrip, string item)
        {
            return Find<ToolStrip>(parent, toolStrip).Items[item];
        }

        /// <summary>
        /// The context menu that is open now (Mono keeps every tool strip in ToolStripManager).
        /// </summary>
        protected static ContextMenuStrip OpenMenu()
        {
            var strips = (List<WeakReference>)typeof(ToolStripManager)
                .GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return strips.Select(w => w.Target).OfType<ContextMenuStrip>().Last(m => m.Visible);
        }

        /// <summary>
        /// Runs a call that opens modal windows, handing each new one in turn to its answer,
        /// which closes it (an answer may open the next one itself).
        /// </summary>
        protected static void WithModal(Action call, params Action<Form>[] answers)
        {
            var seen = Application.OpenForms.Cast<Form>().ToList();
            int next = 0;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !seen.Contains(f) && f.Visible && f.IsHandleCreated);
                if (modal == null || next == answers.Length)
                    return;
                seen.Add(modal);
                Action<Form> answer = answers[next++];
                // Posted, so that the timer is free to tick again in a modal that answer opens.
                modal.BeginInvoke(answer, modal);
            };
            timer.Start();
            try
            {
                call();
            }
            finally
            {
                timer.Dispose();
            }
            Assert.Equal(answers.Length, next);
        }

        /// <summary>
        /// The text of a message box (Mono draws it, so it is no control's text).
        /// </summary>
        protected static string MessageText(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
        }
    }
}
