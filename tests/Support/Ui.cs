using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// The dialogs share the one display and Application.OpenForms, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PluginTests
{
	/// <summary>
	/// Drives the modal dialogs that the plug-in opens with ShowDialog: a timer, running inside
	/// the dialog's message loop, hands the newest open form to each step in turn. A step runs
	/// once its form is on top, so a step may open a nested dialog that the next step handles.
	/// After half a minute every form left open is cancelled, so a test fails instead of hanging.
	/// A test disposes its Ui when it ends: the timer stops, and every step must have run with no
	/// form cancelled.
	/// </summary>
	internal sealed class Ui : IDisposable
	{
		private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> m_steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
		private readonly Timer m_timer = new Timer();
		private DateTime m_deadline = DateTime.Now.AddSeconds(30);
		private bool m_running;
		private bool m_timedOut;

		/// <summary>Messages of the message boxes that the steps closed, in order.</summary>
		public readonly List<string> Messages = new List<string>();

		public Ui()
		{
			m_timer.Interval = 50;
			m_timer.Tick += OnTick;
			m_timer.Start();
		}

		public void Dispose()
		{
			m_timer.Stop();
			m_timer.Dispose();
			Xunit.Assert.False(m_timedOut, "a dialog was left open");
			Xunit.Assert.Empty(m_steps);
		}

		/// <summary>Runs act on the newest form once it is a T.</summary>
		public Ui On<T>(Action<T> act) where T : Form
		{
			m_steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
			return this;
		}

		/// <summary>Closes the message box on top, keeping its text.</summary>
		public Ui MessageBox()
		{
			m_steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(IsMessageBox, f =>
			{
				Messages.Add(string.Join(" ", All(f).OfType<Label>().Select(l => l.Text)) + TextOf(f));
				f.Close();
			}));
			return this;
		}

		/// <summary>Picks the file in the open file dialog on top, or cancels it when file is null.</summary>
		public Ui FileDialog(string file)
		{
			m_steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().FullName.StartsWith("System.Windows.Forms.CommonDialog"), f =>
			{
				if (file != null)
					f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = file;
				f.Controls.OfType<Button>().First(b => b.Text == (file != null ? "Open" : "Cancel")).PerformClick();
			}));
			return this;
		}

		/// <summary>Clicks the named button of the form, as the user would.</summary>
		public static void Click(Control form, string buttonName)
		{
			((Button)Find(form, buttonName)).PerformClick();
			Application.DoEvents();
		}

		/// <summary>The control of that name anywhere below root, or null.</summary>
		public static Control Find(Control root, string name)
		{
			return All(root).FirstOrDefault(c => c.Name == name);
		}

		/// <summary>Every control below root, depth first.</summary>
		public static IEnumerable<Control> All(Control root)
		{
			foreach (Control c in root.Controls)
			{
				yield return c;
				foreach (Control d in All(c))
					yield return d;
			}
		}

		/// <summary>The wizard page on show.</summary>
		public static Control Page(Form wizard)
		{
			return wizard.Controls.OfType<BusinessObjects.Bridges.Common.Windows.Forms.Wizard.WizardPage>().Single(c => c.Visible);
		}

		/// <summary>Sets the text of the named text box of the page on show.</summary>
		public static void Type(Form wizard, string textBoxName, string text)
		{
			Find(Page(wizard), textBoxName).Text = text;
		}

		private static bool IsMessageBox(Form f)
		{
			return f.GetType().Name.Contains("MessageBox");
		}

		private static string TextOf(Form f)
		{
			// Mono's message box paints its text rather than holding it in a label.
			var field = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			return field == null ? "" : (string)field.GetValue(f);
		}

		private void OnTick(object sender, EventArgs e)
		{
			Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
			if (DateTime.Now > m_deadline)
			{
				m_timer.Stop();
				m_timedOut = true;
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					f.DialogResult = DialogResult.Cancel;
					f.Close();
				}
				return;
			}
			if (m_steps.Count == 0)
			{
				// Kept on while a form is open, so the deadline still covers a dialog left open.
				if (top == null)
					m_timer.Stop();
				return;
			}
			if (m_running || top == null || !m_steps.Peek().Key(top))
				return;
			// Run from the form's message loop, not inside this tick: Mono fires no tick of a
			// timer while its handler runs, and a nested dialog of the step needs the next one.
			Action<Form> step = m_steps.Dequeue().Value;
			m_running = true;
			top.BeginInvoke((MethodInvoker)delegate
			{
				m_running = false;
				step(top);
			});
		}
	}
}
