// Stand-in for the DSkin UI library, which can't be had here; written from the program's callers.
// DSkinBrowser wraps a browser engine, and none runs here, so this is a plain stand-in: it reads the
// local page it is given, keeps every script the program runs in it (Scripts), keeps the GlobalObject
// whose [JSFunction] methods and the native functions bound with JsBindFun the page would call, and
// lets them be called by name (CallJSFunction, CallNativeFunction) on the UI thread as the page would.
// It shows the page's file name and the last script run in it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace DSkin.Controls
{
    public class DSkinBrowser : Control
    {
        private readonly List<string> scripts = new List<string>();
        private readonly Dictionary<string, jsNativeFunction> nativeFunctions = new Dictionary<string, jsNativeFunction>();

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
            Invalidate();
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

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (LoadedFile != null)
            {
                // No page is drawn: its name, then the last script run in it (the data handed to the page).
                var text = Path.GetFileName(LoadedFile.Replace('\\', '/')) + (scripts.Count > 0 ? "\n\n" + scripts[scripts.Count - 1] : "");
                e.Graphics.DrawString(text, Font, SystemBrushes.GrayText, new RectangleF(8, 8, Width - 16, Height - 16));
            }
        }
    }
}
