// The start program's phone (stands in for the device's screen and touch): it starts the app's
// launcher activity on the Android stand-in, runs one command at a time on the UI thread (tap, type,
// menu, back, ...), waits until the app is idle, and prints the screen as text. Tests use it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

namespace SoldeMex.Host
{
    public sealed class Phone : IDisposable
    {
        /// <summary>How long a command may keep the app busy before the screen is printed anyway.</summary>
        static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(15);

        /// <summary>
        /// Stored as given, null included, and handed to StandIn.DataDir on each Start.
        /// </summary>
        readonly string m_sDataDir;
        /// <summary>
        /// True when the last Start or Do hit IdleTimeout before the UI thread went idle; Render
        /// then adds a "still busy" line.
        /// </summary>
        bool m_bBusy;

        /// <summary>A phone whose app data folder is dataDir (null: SOLDEMEX_DATA, or ./appdata).</summary>
        public Phone(string dataDir)
        {
            // Nothing runs yet; the app is started only by Start.
            m_sDataDir = dataDir;
        }

        /// <summary>Starts the activity marked MainLauncher = true and returns the first screen.</summary>
        public string Start()
        {
            UiThread.Attach();
            // These resets let a second Start in the same process begin fresh: old activities
            // destroyed, queued UI work dropped, dialogs dismissed, preferences reset.
            ActivityManager.DestroyAll();
            UiThread.Clear();
            Dialog.DismissAll(null);
            SharedPreferences.Reset();
            StandIn.DataDir = m_sDataDir;
            // Events left from before this start are taken and dropped, so the first screen shows
            // only the launch's own events.
            StandIn.TakeEvents();
            // Exceptions reported by the UI thread become "CRASH:" events, which Render prints
            // without the "event: " prefix.
            UiThread.Crash = e => StandIn.Record("CRASH: " + Describe(e));

            Assembly oApp = Assembly.Load("SoldeMex");
            // First throws if no type carries an ActivityAttribute with MainLauncher set, and
            // nothing here catches it.
            Type oLauncher = oApp.GetTypes().First(t =>
            {
                ActivityAttribute a = (ActivityAttribute)Attribute.GetCustomAttribute(t, typeof(ActivityAttribute));
                return a != null && a.MainLauncher;
            });
            // The resource class is looked up as "<launcher namespace>.Resource" with throwOnError
            // true; it is loaded before the activity starts so that id names can be resolved.
            ResourceTable.Load(oApp.GetType(oLauncher.Namespace + ".Resource", true));
            // The activity is started with no calling activity and request code -1.
            UiThread.Run(() => ActivityManager.Start(null, new Intent(Application.Context, oLauncher), -1));
            // RunUntilIdle gives false when the timeout ran out first.
            m_bBusy = !UiThread.RunUntilIdle(IdleTimeout);
            return Finish(null);
        }

        /// <summary>Runs one command, waits until the app is idle, and returns the screen.</summary>
        public string Do(string command)
        {
            UiThread.Attach();
            string sError = null;
            // A null command counts as empty, so the verb is "" and Command answers with its
            // "unknown command" text (or "the app is not running").
            string[] sWords = Words(command ?? "");
            string sVerb = sWords.Length > 0 ? sWords[0] : "";
            try
            {
                switch (sVerb)
                {
                    case "wait":
                        // "wait 0.5" runs the UI thread for 500 ms and "wait" alone for 1 s; a bad
                        // number throws FormatException, which the catch below turns into an error
                        // text.
                        double dSeconds = sWords.Length > 1 ? double.Parse(sWords[1], CultureInfo.InvariantCulture) : 1;
                        UiThread.RunFor(TimeSpan.FromSeconds(dSeconds));
                        break;
                    case "quit":
                        // After quit, Render finds no top activity and prints "activity: none".
                        ActivityManager.DestroyAll();
                        break;
                    default:
                        // Command runs on the UI thread; only CommandException is turned into an
                        // error text here, and any other exception is left to UiThread.Run.
                        UiThread.Run(() =>
                        {
                            try
                            {
                                sError = Command(sVerb, sWords);
                            }
                            catch (CommandException e)
                            {
                                sError = e.Message;
                            }
                        });
                        break;
                }
            }
            catch (Exception e)
            {
                // Catches exceptions thrown on the calling thread, such as a bad number after
                // wait.
                sError = e.Message;
            }
            // Runs even after an error, so work posted by the command finishes before the screen
            // is drawn.
            m_bBusy = !UiThread.RunUntilIdle(IdleTimeout);
            return Finish(sError);
        }

        /// <summary>The screen, with the events recorded since the last command.</summary>
        public string Screen()
        {
            // Renders with no error line, using PeekEvents where Finish uses TakeEvents.
            return Render(null, StandIn.PeekEvents());
        }

        public void Dispose()
        {
            UiThread.Attach();
            // Only activities are destroyed here; the other resets happen in the next Start.
            ActivityManager.DestroyAll();
        }

        string Finish(string error)
        {
            // Events are taken, so each one is printed on the screen of one command only.
            return Render(error, StandIn.TakeEvents());
        }

        /// <summary>Runs a command; returns an error text when it cannot be done.</summary>
        string Command(string verb, string[] words)
        {
            // Every command acts on the top activity and the dialog it opened last.
            Activity oTop = ActivityManager.Top;
            if (oTop == null)
                return "the app is not running";
            // For "type name John Smith", sArg is "name" and sRest is "John Smith"; a quoted
            // argument keeps its quotes.
            string sArg = words.Length > 1 ? words[1] : null;
            string sRest = words.Length > 2 ? words[2] : "";
            Dialog oDialog = TopDialog(oTop);
            AlertDialog oAlert = oDialog as AlertDialog;

            // back and dialog come before the blocking-dialog check below, so they still work
            // while an alert covers the screen.
            switch (verb)
            {
                case "back":
                    if (oDialog != null)
                    {
                        // A dialog that is not cancelable stays open, and no error is reported.
                        if (oDialog.Cancelable)
                            oDialog.Dismiss();
                        return null;
                    }
                    oTop.OnBackPressed();
                    return null;
                case "dialog":
                    if (oAlert == null)
                        return "no alert dialog is open";
                    // -1 and -2 are Android's BUTTON_POSITIVE and BUTTON_NEGATIVE values; with no
                    // argument the error reads "the dialog has no  button".
                    if (sArg == "positive" && oAlert.PositiveText != null)
                        oAlert.Press(-1);
                    else if (sArg == "negative" && oAlert.NegativeText != null)
                        oAlert.Press(-2);
                    else
                        return "the dialog has no " + sArg + " button";
                    return null;
            }

            // An alert without a content view blocks every other command, while a dialog with
            // content lets Find search its views.
            if (oDialog != null && oDialog.Content == null)
                return "a dialog is open: use dialog positive|negative or back";

            switch (verb)
            {
                case "tap":
                {
                    // The touch goes to the view, or up to the first parent that takes clicks or touches.
                    View v = Find(oTop, oDialog, sArg);
                    while (v != null && !v.Clickable && !v.HasTouchHandlers)
                        v = v.ParentGroup;
                    if (v == null)
                        return "nothing handles a tap on " + sArg;
                    if (!v.Enabled)
                        return sArg + " is disabled";
                    // A view with touch handlers gets a Down and, 50 ms later, an Up at (1,1); if
                    // the Down was taken the tap ends there, otherwise the view is clicked as
                    // well.
                    if (v.HasTouchHandlers)
                    {
                        long lTime = Android.OS.SystemClock.UptimeMillis();
                        bool bDown = v.DispatchTouchEvent(MotionEvent.Obtain(lTime, lTime, MotionEventActions.Down, 1, 1, 0));
                        v.DispatchTouchEvent(MotionEvent.Obtain(lTime, lTime + 50, MotionEventActions.Up, 1, 1, 0));
                        if (bDown)
                            return null;
                    }
                    v.PerformClick();
                    return null;
                }
                case "type":
                {
                    // Find throws CommandException when nothing matches, and that becomes the
                    // error text in Do.
                    EditText t = Find(oTop, oDialog, sArg) as EditText;
                    if (t == null)
                        return sArg + " is not a text field";
                    if (!t.Enabled)
                        return sArg + " is disabled";
                    // The text typed is sRest, which is "" when the line has nothing after the
                    // field name.
                    t.Type(sRest);
                    return null;
                }
                case "done":
                {
                    // Unlike type, done accepts any TextView and does not check Enabled.
                    TextView t = Find(oTop, oDialog, sArg) as TextView;
                    if (t == null)
                        return sArg + " is not a text field";
                    t.PerformEditorAction(ImeAction.Done);
                    return null;
                }
                case "check":
                {
                    CompoundButton c = Find(oTop, oDialog, sArg) as CompoundButton;
                    if (c == null)
                        return sArg + " is not a check box or radio button";
                    if (!c.Enabled)
                        return sArg + " is disabled";
                    c.PerformClick();
                    return null;
                }
                case "select":
                {
                    Spinner s = Find(oTop, oDialog, sArg) as Spinner;
                    if (s == null)
                        return sArg + " is not a spinner";
                    int n;
                    // n stays 0 when sRest is not a number, so the message then reads "has no item
                    // 0"; "select country 2" on a three-item adapter selects index 2.
                    if (!int.TryParse(sRest, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) || s.Adapter == null || n < 0 || n >= s.Adapter.Count)
                        return sArg + " has no item " + n;
                    s.SetSelection(n);
                    return null;
                }
                case "menu":
                {
                    if (oTop.OptionsMenu == null)
                        return "the screen has no menu";
                    // The menu is prepared first, as Render does, so the visible and enabled
                    // states match what the last screen showed.
                    oTop.OnPrepareOptionsMenu(oTop.OptionsMenu);
                    MenuItem oItem = oTop.OptionsMenu.Items.FirstOrDefault(i => i.IdName == sArg);
                    if (oItem == null || !oItem.Visible)
                        return "the menu has no item " + sArg;
                    if (!oItem.Enabled)
                        return "menu item " + sArg + " is disabled";
                    oTop.OnOptionsItemSelected(oItem);
                    return null;
                }
                case "up":
                {
                    if (!oTop.ActionBar.DisplayHomeAsUp)
                        return "the screen has no up button";
                    // Builds a menu item with Android's Home id and the IdName "home", which the
                    // activity receives as it would a press of the up button.
                    oTop.OnOptionsItemSelected(new MenuItem { ItemId = Android.Resource.Id.Home, IdName = "home" });
                    return null;
                }
                case "row":
                {
                    ListView l = List(oTop);
                    // Row checks the index against the laid-out child rows, and List lays the list
                    // out first.
                    int n = Row(l, sArg);
                    l.PerformItemClick(l.GetChildAt(n), n, l.Adapter.GetItemId(n));
                    return null;
                }
                case "context":
                {
                    ListView l = List(oTop);
                    int n = Row(l, sArg);
                    // The row is checked before this test, so a bad row gives the row error even
                    // on a list without a context menu.
                    if (oTop.ContextMenuView != l)
                        return "the list has no context menu";
                    AdapterView.AdapterContextMenuInfo oInfo = new AdapterView.AdapterContextMenuInfo(l.GetChildAt(n), n, l.Adapter.GetItemId(n));
                    Menu oMenu = new Menu();
                    oTop.OnCreateContextMenu(oMenu, l, oInfo);
                    // Each item gets the row's info so that OnContextItemSelected can tell which
                    // row was chosen.
                    foreach (MenuItem i in oMenu.Items)
                        i.MenuInfo = oInfo;
                    MenuItem oItem = oMenu.Items.FirstOrDefault(i => i.IdName == sRest);
                    if (oItem == null || !oItem.Visible)
                        return "the context menu has no item " + sRest;
                    oTop.OnContextItemSelected(oItem);
                    return null;
                }
                case "swipe":
                {
                    ListView l = List(oTop);
                    int n = Row(l, sArg);
                    // A horizontal drag at the row's vertical centre: Down at x=20, eight moves 45
                    // px apart every 16 ms, Up at x=380 after 144 ms.
                    float y = l.RowCenter(n);
                    long lDown = Android.OS.SystemClock.UptimeMillis();
                    l.DispatchTouchEvent(MotionEvent.Obtain(lDown, lDown, MotionEventActions.Down, 20, y, 0));
                    for (int i = 1; i <= 8; i++)
                        l.DispatchTouchEvent(MotionEvent.Obtain(lDown, lDown + 16 * i, MotionEventActions.Move, 20 + i * 45, y, 0));
                    l.DispatchTouchEvent(MotionEvent.Obtain(lDown, lDown + 16 * 9, MotionEventActions.Up, 20 + 8 * 45, y, 0));
                    return null;
                }
            }
            // Also reached for an empty verb; wait and quit are listed though Do handles them
            // itself.
            return "unknown command '" + verb + "' (tap, type, done, check, select, menu, up, row, context, swipe, dialog, back, wait, quit)";
        }

        /// <summary>Splits "verb arg rest": arg may be a "quoted text"; rest is the remainder of the line.</summary>
        static string[] Words(string command)
        {
            // At most three parts: verb, argument, rest. Only the argument may be quoted, and its
            // quotes are kept for Find.
            List<string> o = new List<string>();
            string s = command.Trim();
            for (int i = 0; i < 2 && s.Length > 0; i++)
            {
                // For 'type "Full name" Ana' the parts are type, "Full name" (with its quotes) and
                // Ana; with no closing quote, IndexOf gives -1, iEnd becomes 0 and then the whole
                // remainder.
                int iEnd = i == 1 && s[0] == '"' ? s.IndexOf('"', 1) + 1 : s.IndexOf(' ');
                if (iEnd <= 0)
                    iEnd = s.Length;
                o.Add(s.Substring(0, iEnd));
                s = s.Substring(iEnd).TrimStart();
            }
            if (s.Length > 0)
                o.Add(s);
            return o.ToArray();
        }

        /// <summary>The shown dialog over the top activity (the last one opened), or null.</summary>
        static Dialog TopDialog(Activity top)
        {
            // Dialog.Open keeps opening order, so the last dialog owned by this activity is the
            // newest.
            return Dialog.Open.LastOrDefault(d => d.Owner == top);
        }

        /// <summary>A shown view by id name, or by its "text" in quotes: in the open dialog, else on the activity's screen.</summary>
        static View Find(Activity top, Dialog dialog, string name)
        {
            // When a dialog is open, only its views are searched, so views behind it cannot be
            // reached.
            View oRoot = dialog != null ? (View)dialog.Content : top.Content;
            Func<View, bool> oMatch = x => IdName(x) == name;
            // A quoted name such as "\"OK\"" matches a TextView whose text is exactly OK;
            // otherwise the id name is compared.
            if (name != null && name.Length >= 2 && name[0] == '"' && name[name.Length - 1] == '"')
                oMatch = x => x is TextView && ((TextView)x).Text == name.Substring(1, name.Length - 2);
            // The first match in depth-first pre-order, root first, that is shown.
            View v = Views(oRoot).FirstOrDefault(x => oMatch(x) && x.IsShown);
            if (v == null)
                throw new CommandException("no view " + name + " on the screen");
            return v;
        }

        static ListView List(Activity top)
        {
            // Only the activity's content is searched, never a dialog.
            ListView l = Views(top.Content).OfType<ListView>().FirstOrDefault(x => x.IsShown);
            if (l == null)
                throw new CommandException("no list on the screen");
            // The list is laid out so that ChildCount counts its current rows.
            l.LayoutIfNeeded();
            return l;
        }

        static int Row(ListView list, string arg)
        {
            int n;
            // Rows are the laid-out children, not the adapter's item count.
            if (!int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) || n < 0 || n >= list.ChildCount)
                throw new CommandException("the list has no row " + n + " (" + list.ChildCount + " rows)");
            return n;
        }

        static IEnumerable<View> Views(View root)
        {
            // Depth-first pre-order: each view comes before its children.
            yield return root;
            ViewGroup g = root as ViewGroup;
            if (g == null)
                yield break;
            for (int i = 0; i < g.ChildCount; i++)
            {
                foreach (View v in Views(g.GetChildAt(i)))
                    yield return v;
            }
        }

        static string IdName(View v)
        {
            // A name set on the view wins; otherwise the resource table names its Id, and -1 means
            // no id at all.
            return v.IdName ?? (v.Id != -1 ? ResourceTable.Name("Id", v.Id) : null);
        }

        // ----- the screen -----

        string Render(string error, List<string> events)
        {
            // Section order: error, busy note, activity or "none", then the events.
            StringBuilder b = new StringBuilder();
            if (error != null)
                b.AppendLine("error: " + error);
            if (m_bBusy)
                b.AppendLine("(still busy after " + IdleTimeout.TotalSeconds + " s)");
            Activity oTop = ActivityManager.Top;
            if (oTop == null)
            {
                b.AppendLine("activity: none (the app has closed)");
            }
            else
            {
                // A failure while drawing becomes a CRASH line, so the error and events are still
                // printed.
                try
                {
                    RenderActivity(b, oTop);
                }
                catch (Exception e)
                {
                    b.AppendLine("CRASH: " + Describe(e));
                }
            }
            foreach (string s in events)
                b.AppendLine(s.StartsWith("CRASH: ", StringComparison.Ordinal) || s.StartsWith("toast: ", StringComparison.Ordinal) ? s : "event: " + s);
            return b.ToString();
        }

        static void RenderActivity(StringBuilder b, Activity top)
        {
            ActionBar a = top.ActionBar;
            b.Append("activity: ").Append(top.GetType().Name);
            if (a.Title != null)
                b.Append(" title=").Append(Quote(a.Title));
            if (a.Subtitle != null)
                b.Append(" subtitle=").Append(Quote(a.Subtitle));
            if (a.DisplayHomeAsUp)
                b.Append(" [up]");
            b.AppendLine();
            // The stack is printed only when more than one activity is open.
            if (ActivityManager.Stack.Count > 1)
                b.AppendLine("stack: " + string.Join(" > ", ActivityManager.Stack.Select(x => x.GetType().Name)));
            // The content root itself is not printed, only its children from depth 1.
            foreach (View v in ChildrenOf(top.Content))
                RenderView(b, v, 1);
            // As on Android, the menu is prepared when it is shown.
            if (top.OptionsMenu != null)
                top.OnPrepareOptionsMenu(top.OptionsMenu);
            if (top.OptionsMenu != null && top.OptionsMenu.Items.Any(i => i.Visible))
            {
                b.AppendLine("menu:");
                foreach (MenuItem i in top.OptionsMenu.Items.Where(i => i.Visible))
                    b.AppendLine("  " + i.IdName + " " + Quote(i.Title) + (i.Checkable ? (i.Checked ? " [x]" : " [ ]") : "") + (i.Enabled ? "" : " disabled"));
            }
            // Every dialog of the top activity is printed, oldest first, not only the topmost one.
            foreach (Dialog d in Dialog.Open.Where(x => x.Owner == top))
            {
                AlertDialog oAlert = d as AlertDialog;
                b.AppendLine("dialog:" + (d.Title != null ? " title=" + Quote(d.Title) : ""));
                if (oAlert != null)
                {
                    if (oAlert.Message != null)
                        b.AppendLine("  message: " + Quote(oAlert.Message));
                    if (oAlert.PositiveText != null)
                        b.AppendLine("  positive: " + Quote(oAlert.PositiveText));
                    if (oAlert.NegativeText != null)
                        b.AppendLine("  negative: " + Quote(oAlert.NegativeText));
                }
                if (d.Content != null)
                {
                    foreach (View v in ChildrenOf(d.Content))
                        RenderView(b, v, 1);
                }
            }
        }

        static IEnumerable<View> ChildrenOf(ViewGroup g)
        {
            for (int i = 0; i < g.ChildCount; i++)
                yield return g.GetChildAt(i);
        }

        /// <summary>One line per view with an id or text; containers without an id only pass on their children.</summary>
        static void RenderView(StringBuilder b, View v, int depth)
        {
            string sId = IdName(v);
            string sIndent = new string(' ', depth * 2);
            // Hidden views get one line only when they have an id, and their children are never
            // printed.
            if (v.Visibility != ViewStates.Visible)
            {
                if (sId != null)
                    b.AppendLine(sIndent + sId + ": " + v.GetType().Name + " " + (v.Visibility == ViewStates.Gone ? "gone" : "invisible"));
                return;
            }
            ListView l = v as ListView;
            if (l != null)
            {
                l.LayoutIfNeeded();
                // "-" stands for a list without an id.
                b.AppendLine(sIndent + (sId ?? "-") + ": ListView " + l.ChildCount + " rows" + State(v));
                for (int i = 0; i < l.ChildCount; i++)
                {
                    View r = l.GetChildAt(i);
                    // The background is printed only for rows that have one set.
                    string sBg = r.BackgroundColor.HasValue ? " bg=" + r.BackgroundColor.Value : "";
                    b.AppendLine(sIndent + "  row " + i + sBg + ": " + string.Join(" | ", Texts(r)));
                }
                return;
            }
            Spinner s = v as Spinner;
            if (s != null)
            {
                List<string> oItems = new List<string>();
                for (int i = 0; s.Adapter != null && i < s.Adapter.Count; i++)
                    oItems.Add(Convert.ToString(s.Adapter.GetItem(i)));
                b.Append(sIndent + (sId ?? "-") + ": Spinner [" + string.Join(" | ", oItems) + "]");
                if (s.SelectedItemPosition >= 0)
                    b.Append(" selected=" + s.SelectedItemPosition + " " + Quote(Convert.ToString(s.SelectedItem)));
                b.AppendLine(State(v));
                return;
            }
            ViewGroup g = v as ViewGroup;
            if (g != null)
            {
                if (sId != null)
                    b.AppendLine(sIndent + sId + ": " + v.GetType().Name + State(v));
                foreach (View c in ChildrenOf(g))
                    RenderView(b, c, sId != null ? depth + 1 : depth);
                return;
            }
            TextView t = v as TextView;
            if (t != null)
            {
                // Text views without an id and with empty text are left out.
                if (sId == null && t.Text.Length == 0)
                    return;
                b.Append(sIndent + (sId ?? "-") + ": " + v.GetType().Name + " " + Quote(t.Text));
                if (t.Text.Length == 0 && t.Hint != null)
                    b.Append(" hint=" + Quote(t.Hint));
                CompoundButton c = v as CompoundButton;
                if (c != null)
                    b.Append(c.Checked ? " checked" : " unchecked");
                // Masking with 0x90 tells the two variants apart: a password (0x80) gives 0x80 and
                // is marked, while a visible password (0x90) gives 0x90 and is not.
                if ((t.InputType & Android.Text.InputTypes.TextVariationVisiblePassword) == Android.Text.InputTypes.TextVariationPassword)
                    b.Append(" password");
                if (t.Error != null)
                    b.Append(" error=" + Quote(t.Error));
                // The size is printed only for views with an id whose size differs from 14.
                if (sId != null && t.TextSize != 14f)
                    b.Append(" size=" + t.TextSize.ToString(CultureInfo.InvariantCulture));
                b.AppendLine(State(v));
                return;
            }
            // Other views without an id are left out.
            if (sId == null)
                return;
            b.Append(sIndent + sId + ": " + v.GetType().Name);
            ImageView oImage = v as ImageView;
            if (oImage != null)
            {
                Android.Graphics.Bitmap bm = oImage.Image as Android.Graphics.Bitmap;
                // A Bitmap prints its width and height, any other image its ToString text, and no
                // image prints "no image".
                b.Append(bm != null ? " image=" + bm.Width + "x" + bm.Height : oImage.Image != null ? " image=" + oImage.Image : " no image");
            }
            b.AppendLine(State(v));
        }

        static string State(View v)
        {
            return v.Enabled ? "" : " disabled";
        }

        /// <summary>The texts of the text views in a row, in order.</summary>
        static IEnumerable<string> Texts(View row)
        {
            return Views(row).OfType<TextView>().Where(t => t.IsShown).Select(t => t.Text);
        }

        static string Quote(string s)
        {
            // Null prints as "", carriage returns are dropped, and line feeds show as \n, so each
            // view stays on one line.
            return "\"" + (s ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"";
        }

        /// <summary>A command that cannot be done on the current screen (not an app failure).</summary>
        sealed class CommandException : Exception
        {
            public CommandException(string message) : base(message)
            {
            }
        }

        /// <summary>An exception as "Type: message at first frame", with its inner exception.</summary>
        static string Describe(Exception e)
        {
            // The chain runs outermost first, joined by " <- ".
            StringBuilder b = new StringBuilder();
            for (; e != null; e = e.InnerException)
            {
                if (b.Length > 0)
                    b.Append(" <- ");
                b.Append(e.GetType().FullName).Append(": ").Append(e.Message);
                // StackTrace is null for an exception that was never thrown, and then no frame is
                // added.
                string sFrame = (e.StackTrace ?? "").Split('\n').Select(x => x.Trim()).FirstOrDefault(x => x.Length > 0);
                if (sFrame != null)
                    b.Append(" ").Append(sFrame);
            }
            return b.ToString();
        }
    }
}
