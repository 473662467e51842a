using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using BusinessObjects.Bridges.Plugin.Common.Tools;

namespace BusinessObjects.Bridges.Plugin.Common.GUI
{
    /// <summary>
    /// Dialog that runs one function on a background thread. It closes itself with OK on success
    /// and with Cancel on error or abort.
    /// </summary>
    public class ProgressDialog : System.Windows.Forms.Form
    {
        private Job m_pJob;
        private Thread m_thread;
        private System.Windows.Forms.ProgressBar m_pb;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label m_label;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Message from a job that ended with Error. It stays empty in every other case.
        /// </summary>
        public string Error
        {
            get { return m_szError; }
        }
        private string m_szError = "";
        #region Constructors
        /// <summary>
        ///     standard Constructor and InitializeComponent call.
        /// </summary>
        public ProgressDialog(Job.FunctionToThread _myFunc,string szThreadName)
        {
            InitializeComponent();
            this.Text = Application.ProductName;

            // The job is made here and started when the dialog loads (OnLoad), so its end always
            // reaches a dialog that is shown and can close.
            m_pJob = new Job("LongOperation", _myFunc);
            m_pJob.StatusUpdate += new Job.StatusUpdateEventHandler(this.UpdateJobInformation);
            m_thread = new Thread(new ThreadStart(m_pJob.Execute));
            m_thread.Name = szThreadName;
            // A background thread does not keep the process alive once foreground threads end.
            m_thread.IsBackground = true;
        }
        #endregion

        /// <summary>
        /// Starts the job once the dialog has its window, so the job's last status can close it.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_thread.Start();
        }
        #region Job Azynchronous Event Handler

        /// <summary>
        /// Raised on the worker thread. BeginInvoke re-posts the call to the UI thread without
        /// making the worker wait for it.
        /// </summary>
        private void UpdateJobInformation(object sender, Job.StatusUpdateEventArgs e)
        {
            // If the Windows service is running on a separate thread than this dialog...
            if (this.InvokeRequired)
            {
                // Then pass the call to this function to the original thread that this dialog
                // is attached to by using this form's Invoke method passing it the method
                // pointer to this function and the arguments to pass to this function.
                this.BeginInvoke(new delegate_UpdateJobInformation(this.UpdateJobInformation), new object[] { sender, e });

                return;
            }
            // Ready and Running need no action. Only the final statuses close the dialog.
            switch (e.Status)
            {
                case Job.eStatus.Success:
                    {
                        this.DialogResult = DialogResult.OK;
                        //thread shall be closing by itself
                        this.Close();
                        break;
                    }
                case Job.eStatus.Error:
                    {
                        // Error and Aborted both give Cancel. Callers tell them apart through
                        // Error, which is filled only here.
                        this.DialogResult = DialogResult.Cancel;
                        m_szError = e.Error;
                        this.Close();
                        break;
                    }
                case Job.eStatus.Aborted:
                    {
                        this.DialogResult = DialogResult.Cancel;
                        //thread is already dead

                        //and we are closing...
                        this.Close();
                        break;
                    }
            }

        }
        #endregion

        #region Delegated Azynchronous methods
        private delegate void delegate_UpdateJobInformation(object sender, Job.StatusUpdateEventArgs e);
        private delegate void delegate_OnCompleted(int nPercent);
        #endregion

        /// <summary>
        /// Safe to call from any thread. nPercent must lie within the bar's range, 0 to 100 by
        /// default, or setting Value throws. For example, 45 shows "Loading metadata (45%), please
        /// wait...".
        /// </summary>
        public void OnCompleted(int nPercent)
        {
            // If the Windows service is running on a separate thread than this dialog...
            if (this.InvokeRequired)
            {
                // Then pass the call to this function to the original thread that this dialog
                // is attached to by using this form's Invoke method passing it the method
                // pointer to this function and the arguments to pass to this function.
                this.BeginInvoke(new delegate_OnCompleted(this.OnCompleted), new object[] { nPercent });
                return;
            }

            m_label.Text = String.Format("Loading metadata ({0}%), please wait...", nPercent);
            m_pb.Value = nPercent;

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_pb = new System.Windows.Forms.ProgressBar();
            this.m_label = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_pb
            // 
            this.m_pb.Location = new System.Drawing.Point(9, 37);
            this.m_pb.Name = "m_pb";
            this.m_pb.Size = new System.Drawing.Size(319, 23);
            this.m_pb.TabIndex = 0;
            // 
            // m_label
            // 
            this.m_label.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_label.Location = new System.Drawing.Point(9, 11);
            this.m_label.Name = "m_label";
            this.m_label.Size = new System.Drawing.Size(313, 17);
            this.m_label.TabIndex = 1;
            this.m_label.Text = "Loading metadata, please wait...";
            this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Location = new System.Drawing.Point(121, 72);
            this.button1.Name = "button1";
            this.button1.TabIndex = 2;
            this.button1.Text = "Cancel";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ProgressDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.button1;
            this.ClientSize = new System.Drawing.Size(338, 103);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.m_label);
            this.Controls.Add(this.m_pb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ProgressDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ProgressDialog";
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Aborts the worker and blocks the UI thread until it ends. The button's Cancel
        /// DialogResult then closes the dialog.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            m_thread.Abort();

            //wait for thread to return..
            m_thread.Join();

        }
    }
}
