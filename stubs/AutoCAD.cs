// Stand-in for AutoCAD, the host program (a CAD system, not rebuilt here): only the members that
// the palette menu calls, plus what a run or a test needs to play the host's part (open a drawing,
// make one current, close one). A drawing's command line is standard output.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.ApplicationServices
{
    using Autodesk.AutoCAD.DatabaseServices;
    using Autodesk.AutoCAD.EditorInput;

    public class Document
    {
        public Document(string name)
        {
            Name = name;
            Database = new Database();
            Editor = new Editor();
        }

        public string Name { get; private set; }
        public Database Database { get; private set; }
        public Editor Editor { get; private set; }

        /// <summary>
        /// Queues the command on this drawing's command line.
        /// </summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            Editor.WriteMessage("\n" + Name + ": " + command);
        }

        /// <summary>
        /// Closes the drawing; its database goes with it.
        /// </summary>
        public void CloseAndDiscard()
        {
            Database = null;
            Core.Application.DocumentManager.Remove(this);
        }
    }

    public class DocumentCollection
    {
        private readonly List<Document> documents = new List<Document>();
        private Document active;

        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentDestroyedEventHandler DocumentDestroyed;

        /// <summary>
        /// Setting it makes that drawing current (null: none) and raises DocumentBecameCurrent.
        /// </summary>
        public Document MdiActiveDocument
        {
            get { return active; }
            set
            {
                active = value;
                DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(value));
            }
        }

        /// <summary>
        /// Opens a new drawing and makes it current.
        /// </summary>
        public Document Add(string name)
        {
            Document document = new Document(name);
            documents.Add(document);
            MdiActiveDocument = document;
            return document;
        }

        internal void Remove(Document document)
        {
            documents.Remove(document);
            if (active == document)
            {
                // The last drawing closed leaves no current one, and no drawing becomes current.
                if (documents.Count > 0)
                    MdiActiveDocument = documents[documents.Count - 1];
                else
                    active = null;
            }
            DocumentDestroyed?.Invoke(this, new DocumentDestroyedEventArgs(document.Name));
        }
    }

    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document)
        {
            Document = document;
        }

        public Document Document { get; private set; }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public class DocumentDestroyedEventArgs : EventArgs
    {
        public DocumentDestroyedEventArgs(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }

    public delegate void DocumentDestroyedEventHandler(object sender, DocumentDestroyedEventArgs e);
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Database
    {
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        public void WriteMessage(string message)
        {
            Console.Write(message);
        }
    }
}

namespace Autodesk.AutoCAD.Windows
{
    public enum DockSides
    {
        None,
        Left,
        Right,
        Top,
        Bottom
    }

    public enum StateEventIndex
    {
        Show,
        Hide
    }

    public class PaletteSetStateEventArgs : EventArgs
    {
        public PaletteSetStateEventArgs(StateEventIndex newState)
        {
            NewState = newState;
        }

        public StateEventIndex NewState { get; private set; }
    }

    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);

    public class Palette
    {
        internal Palette(string name, Control control)
        {
            Name = name;
            Control = control;
        }

        public string Name { get; private set; }
        internal Control Control { get; private set; }
    }

    /// <summary>
    /// A real window holding the palettes added to it, one shown at a time. Closing the window
    /// raises Hide, as hiding the set does, while the set is still visible.
    /// </summary>
    public class PaletteSet
    {
        private readonly Form window = new Form();
        private readonly List<Palette> palettes = new List<Palette>();

        public PaletteSet(string name)
        {
            window.Text = name;
            window.ClientSize = new Size(110, 725);
            window.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            window.FormClosing += (sender, e) => OnStateChanged(StateEventIndex.Hide);
            // Mono sends no paint to a control that its children cover: the set paints its
            // palettes once it is shown, as the host's window does.
            window.Shown += (sender, e) =>
            {
                foreach (Palette palette in palettes)
                {
                    using (Bitmap bitmap = new Bitmap(palette.Control.Width, palette.Control.Height))
                        palette.Control.DrawToBitmap(bitmap, palette.Control.ClientRectangle);
                }
            };
        }

        public event PaletteSetStateEventHandler StateChanged;

        public string Name
        {
            get { return window.Text; }
            set { window.Text = value; }
        }

        public DockSides Dock { get; set; }

        public bool Visible
        {
            get { return window.Visible; }
            set
            {
                if (value == window.Visible)
                    return;
                if (!value)
                    OnStateChanged(StateEventIndex.Hide);
                window.Visible = value;
                if (value)
                    OnStateChanged(StateEventIndex.Show);
            }
        }

        public int Count
        {
            get { return palettes.Count; }
        }

        public Palette this[int index]
        {
            get { return palettes[index]; }
        }

        public Palette Add(string name, Control control)
        {
            Palette palette = new Palette(name, control);
            palettes.Add(palette);
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            return palette;
        }

        public void Activate(int index)
        {
            foreach (Palette palette in palettes)
                palette.Control.Visible = palette == palettes[index];
        }

        public void Remove(int index)
        {
            window.Controls.Remove(palettes[index].Control);
            palettes.RemoveAt(index);
        }

        private void OnStateChanged(StateEventIndex state)
        {
            StateChanged?.Invoke(this, new PaletteSetStateEventArgs(state));
        }
    }
}

namespace Autodesk.AutoCAD.Runtime
{
    internal class Imported
    {
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    internal class Imported
    {
    }
}

namespace Autodesk.AutoCAD.GraphicsInterface
{
    internal class Imported
    {
    }
}

namespace Autodesk.AutoCAD.Internal
{
    internal class Imported
    {
    }
}
