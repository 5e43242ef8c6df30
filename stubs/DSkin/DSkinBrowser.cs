// Stand-in for the DSkin UI library, which can't be had here; written from the program's callers.
// DSkinBrowser wraps a browser engine, and none runs here, so this is a plain stand-in: it reads the
// local page it is given, keeps every script the program runs in it (Scripts), keeps the GlobalObject
// whose [JSFunction] methods and the native functions bound with JsBindFun the page would call, and
// lets them be called by name (CallJSFunction, CallNativeFunction) on the UI thread as the page would.
// It does on its own what an engine would do with the program's pages, without running JavaScript:
// once the page is loaded and the control shown, it calls the bound native functions that the page's
// window.onload handler names, and it draws the page's static javascript:Name() links as clickable
// text that calls that [JSFunction]. Below them it shows the page's file name and the last script run
// in it. It draws below whatever sibling in front of it covers its top.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public class DSkinBrowser : Control
    {
        private readonly List<string> scripts = new List<string>();
        private readonly Dictionary<string, jsNativeFunction> nativeFunctions = new Dictionary<string, jsNativeFunction>();
        private readonly List<string> onLoadCalls = new List<string>();
        private readonly List<KeyValuePair<string, string>> links = new List<KeyValuePair<string, string>>();
        private readonly List<Rectangle> linkBounds = new List<Rectangle>();
        private bool loadPending;

        public DSkinBrowser()
        {
            Scripts = new ReadOnlyCollection<string>(scripts);
        }

        public string Url { get; set; }
        public object GlobalObject { get; set; }

        /// <summary>
        /// Path of the page last loaded, and its content (null when the file can't be read).
        /// </summary>
        public string LoadedFile { get; private set; }
        public string PageHtml { get; private set; }

        /// <summary>
        /// The scripts run in the page, oldest first.
        /// </summary>
        public ReadOnlyCollection<string> Scripts { get; }

        public void LoadFile(string path)
        {
            LoadedFile = path;
            Url = path;
            string local = path.Replace('\\', Path.DirectorySeparatorChar);
            PageHtml = File.Exists(local) ? File.ReadAllText(local) : null;
            onLoadCalls.Clear();
            links.Clear();
            if (PageHtml != null)
            {
                var onLoad = Regex.Match(PageHtml, @"window\.onload\s*=\s*function\s*\(\)\s*\{([^}]*)\}");
                onLoadCalls.AddRange(Regex.Matches(onLoad.Groups[1].Value, @"(\w+)\s*\(").Cast<Match>().Select(m => m.Groups[1].Value));
                links.AddRange(Regex.Matches(PageHtml, @"<a\s+href=""javascript:(\w+)\(\)""\s*>([^<]*)</a>").Cast<Match>()
                    .Select(m => new KeyValuePair<string, string>(m.Groups[2].Value, m.Groups[1].Value)));
            }
            loadPending = true;
            RunOnLoad();
            Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RunOnLoad();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            RunOnLoad();
        }

        /// <summary>
        /// The page's load handler, once the page is loaded and shown: after the caller's current
        /// work (the screens bind their functions after loading the file).
        /// </summary>
        private void RunOnLoad()
        {
            if (!loadPending || !Visible || !IsHandleCreated) return;
            loadPending = false;
            BeginInvoke(new Action(() =>
            {
                foreach (var name in onLoadCalls)
                {
                    if (nativeFunctions.TryGetValue(name, out var function) && function != null) function(IntPtr.Zero, 0, 0, 0);
                }
            }));
        }

        public object InvokeJS(string script)
        {
            scripts.Add(script);
            Invalidate();
            return null;
        }

        public void JsBindFun(string name, jsNativeFunction function)
        {
            nativeFunctions[name] = function;
        }

        /// <summary>
        /// Calls the GlobalObject's [JSFunction] method of that name, as the page's script would.
        /// </summary>
        public object CallJSFunction(string name, params object[] args)
        {
            var method = GlobalObject?.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length && m.IsDefined(typeof(JSFunctionAttribute), true));
            if (method == null) throw new MissingMethodException(GlobalObject?.GetType().FullName, name);
            var parameters = method.GetParameters();
            var values = new object[args.Length];
            for (int i = 0; i < args.Length; i++) values[i] = Convert.ChangeType(args[i], parameters[i].ParameterType);
            return OnUiThread(() => method.Invoke(GlobalObject, values));
        }

        /// <summary>
        /// Calls the native function bound under that name, as the page's script would.
        /// </summary>
        public long CallNativeFunction(string name)
        {
            var function = nativeFunctions[name];
            return (long)OnUiThread(() => function(IntPtr.Zero, 0, 0, 0));
        }

        private object OnUiThread(Func<object> call)
        {
            return InvokeRequired ? Invoke(call) : call();
        }

        /// <summary>
        /// How far down the siblings in front of this control cover its top.
        /// </summary>
        private int CoveredTop()
        {
            var top = 0;
            if (Parent == null) return top;
            foreach (Control sibling in Parent.Controls)
            {
                if (sibling == this) break;
                var covered = Rectangle.Intersect(Bounds, sibling.Bounds);
                if (sibling.Visible && !covered.IsEmpty && covered.Top - Top <= top) top = Math.Max(top, covered.Bottom - Top);
            }
            return top;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (LoadedFile == null) return;
            var y = CoveredTop() + 8;
            linkBounds.Clear();
            using (var linkFont = new Font(Font, FontStyle.Underline))
            {
                var x = 8;
                foreach (var link in links)
                {
                    var size = TextRenderer.MeasureText(link.Key, linkFont);
                    linkBounds.Add(new Rectangle(x, y, size.Width, size.Height));
                    TextRenderer.DrawText(e.Graphics, link.Key, linkFont, new Point(x, y), Color.FromArgb(0, 122, 255));
                    x += size.Width + 16;
                }
                if (links.Count > 0) y += linkFont.Height + 8;
            }
            // No page is drawn: its name, then the last script run in it (the data handed to the page).
            var text = Path.GetFileName(LoadedFile.Replace('\\', '/')) + (scripts.Count > 0 ? "\n\n" + scripts[scripts.Count - 1] : "");
            e.Graphics.DrawString(text, Font, SystemBrushes.GrayText, new RectangleF(8, y, Width - 16, Height - y - 8));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = linkBounds.Any(p => p.Contains(e.Location)) ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            var index = linkBounds.FindIndex(p => p.Contains(e.Location));
            if (index >= 0 && index < links.Count) CallJSFunction(links[index].Value);
        }
    }
}
