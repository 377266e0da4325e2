/*
 * A topmost dialog that shows an exception's message, with a panel that can be expanded to show
 * more details. ShowException builds it and shows it modally, ignoring any failure. Setting
 * Exception fills both text boxes. The check box toggles the details panel and resizes the window,
 * and ResizeEnd remembers the panel height for the next expansion. Ctrl+S swaps in the stack
 * traces, Send copies the whole exception text, and the contact link opens a URL built from a
 * resource string.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C_QuasaRoPublic
{
    /// <summary>
    /// Formulario para mostrar las excepciones no capturadas.
    /// </summary>
    public class C_Exception : System.Windows.Forms.Form
    {
        private Exception _exception;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.TextBox textBoxMessage;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Panel panelMessage;
        private System.Windows.Forms.CheckBox checkBoxShowDetails;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Panel panelDetails;
        private System.Windows.Forms.Panel panelDetailsMessage;
        public System.Windows.Forms.TextBox textBoxDetails;
        private System.Windows.Forms.Panel panelDetailsTop;
        private System.Windows.Forms.Label labelDetails;
        private System.Windows.Forms.Panel panelBase;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.LinkLabel linkLabelContact;

        /// <summary>
        /// Height added for the details panel when it is shown; it starts at 220 and is replaced by
        /// the panel's height after each user resize.
        /// </summary>
        private int _detailsHeight = 220;
        private string _appName = Application.ProductName;

        public C_Exception(Exception ex)
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the setter writes into the text boxes and
            // selects the OK button.
            Exception = ex;
            this.Text = _appName + " error message dialog";
        }

        public static void ShowException(Exception ex)
        {
            // A null exception shows nothing, and any error while building or showing the dialog
            // is swallowed.
            if (ex != null)
            {
                try
                {
                    using (C_Exception exFormError = new C_Exception(ex))
                    {
                        exFormError.ShowDialog();
                    }
                }
                catch
                {
                    // Nada que hacer.
                }
            }
        }

        public Exception Exception
        {
            get { return _exception; }
            set
            {
                _exception = value;
                // A null value throws here, since Message is read straight away.
                textBoxMessage.Text = Exception.Message;

                // Used only to build text: its Message is the original message. Stack trace and
                // inner exception text are appended on new lines.
                FormatException fmt = new FormatException(Exception.Message, Exception.InnerException);
                textBoxDetails.Text = fmt.Message + "\r\n" + _exception.StackTrace;
                if (Exception.InnerException != null)
                {
                    textBoxDetails.Text += "\r\n" + Exception.InnerException;
                }
                buttonOk.Select();
            }
        }

        private void checkBoxShowDetails_CheckedChanged(object sender, EventArgs e)
        {
            SetFormSize();
        }

        private void SetFormSize()
        {
            // The check box state decides both the panel's visibility and the window height, so
            // hiding always shrinks back to the base panel.
            panelDetails.Visible = checkBoxShowDetails.Checked;
            // The panels fill the client area; the window adds its title bar and borders.
            int frameHeight = this.Height - this.ClientSize.Height;
            // Example: Height 300 and client height 261 give a frame of 39; with a base of 150 and
            // details of 220 the window becomes 409 high, and that size becomes the minimum.
            if (checkBoxShowDetails.Checked)
            {
                this.Height = panelBase.Height + _detailsHeight + frameHeight;
                this.MinimumSize = this.Size;
            }
            else
            {
                // The minimum is lowered before the height is set, because a form won't shrink
                // below its MinimumSize.
                this.MinimumSize = new System.Drawing.Size(this.MinimumSize.Width, panelBase.Height + frameHeight);
                this.Height = panelBase.Height + frameHeight;
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormException_Load(object sender, EventArgs e)
        {
            SetFormSize();
        }

        private void FormException_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Ctrl+S even when a child control has focus.
            // Checking the box resizes the window only if it wasn't checked already.
            if (e.Control && e.KeyValue == (int)Keys.S) //Ctrl + S
            {
                textBoxDetails.Text = Exception.StackTrace;
                if (Exception.InnerException != null)
                {
                    textBoxDetails.Text += "\r\n" + Exception.InnerException.StackTrace;
                }
                checkBoxShowDetails.Checked = true;
            }
        }

        private void FormException_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void FormException_Resize(object sender, EventArgs e)
        {
        }

        private void FormException_ResizeEnd(object sender, EventArgs e)
        {
            // Stores the panel's height even when it is hidden; the next expansion uses this
            // value.
            _detailsHeight = panelDetails.Height;
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Copies the full ToString text, including inner exceptions and stack traces.
            Clipboard.SetText(Exception.ToString());
        }

        private void linkLabelContact_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The resource string is formatted with the window title as {0} and the exception
                // text as {1}; a failure to start the process is ignored.
                System.Diagnostics.Process.Start(string.Format(Properties.Resources.UrlContact, this.Text, Exception.ToString()));
            }
            catch
            {
                //No hay nada que hacer.
            }
        }

        /// <summary>
        /// Libere los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(C_Exception));
            this.textBoxMessage = new System.Windows.Forms.TextBox();
            this.panelTop = new System.Windows.Forms.Panel();
            this.labelMessage = new System.Windows.Forms.Label();
            this.panelMessage = new System.Windows.Forms.Panel();
            this.checkBoxShowDetails = new System.Windows.Forms.CheckBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonOk = new System.Windows.Forms.Button();
            this.panelDetails = new System.Windows.Forms.Panel();
            this.panelDetailsMessage = new System.Windows.Forms.Panel();
            this.textBoxDetails = new System.Windows.Forms.TextBox();
            this.linkLabelContact = new System.Windows.Forms.LinkLabel();
            this.panelDetailsTop = new System.Windows.Forms.Panel();
            this.buttonSend = new System.Windows.Forms.Button();
            this.labelDetails = new System.Windows.Forms.Label();
            this.panelBase = new System.Windows.Forms.Panel();
            this.panelTop.SuspendLayout();
            this.panelMessage.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelDetails.SuspendLayout();
            this.panelDetailsMessage.SuspendLayout();
            this.panelDetailsTop.SuspendLayout();
            this.panelBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxMessage
            // 
            this.textBoxMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxMessage, "textBoxMessage");
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.labelMessage);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.Name = "labelMessage";
            // 
            // panelMessage
            // 
            this.panelMessage.Controls.Add(this.textBoxMessage);
            resources.ApplyResources(this.panelMessage, "panelMessage");
            this.panelMessage.Name = "panelMessage";
            // 
            // checkBoxShowDetails
            // 
            resources.ApplyResources(this.checkBoxShowDetails, "checkBoxShowDetails");
            this.checkBoxShowDetails.Name = "checkBoxShowDetails";
            this.checkBoxShowDetails.UseVisualStyleBackColor = true;
            this.checkBoxShowDetails.CheckedChanged += new System.EventHandler(this.checkBoxShowDetails_CheckedChanged);
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.buttonOk);
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.Name = "panelButtons";
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // panelDetails
            // 
            this.panelDetails.Controls.Add(this.panelDetailsMessage);
            this.panelDetails.Controls.Add(this.panelDetailsTop);
            resources.ApplyResources(this.panelDetails, "panelDetails");
            this.panelDetails.Name = "panelDetails";
            // 
            // panelDetailsMessage
            // 
            this.panelDetailsMessage.Controls.Add(this.textBoxDetails);
            this.panelDetailsMessage.Controls.Add(this.linkLabelContact);
            resources.ApplyResources(this.panelDetailsMessage, "panelDetailsMessage");
            this.panelDetailsMessage.Name = "panelDetailsMessage";
            // 
            // textBoxDetails
            // 
            this.textBoxDetails.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBoxDetails.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBoxDetails, "textBoxDetails");
            this.textBoxDetails.ForeColor = System.Drawing.Color.Red;
            this.textBoxDetails.Name = "textBoxDetails";
            this.textBoxDetails.ReadOnly = true;
            // 
            // linkLabelContact
            // 
            resources.ApplyResources(this.linkLabelContact, "linkLabelContact");
            this.linkLabelContact.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.linkLabelContact.Name = "linkLabelContact";
            this.linkLabelContact.TabStop = true;
            this.linkLabelContact.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelContact_LinkClicked);
            // 
            // panelDetailsTop
            // 
            this.panelDetailsTop.Controls.Add(this.buttonSend);
            this.panelDetailsTop.Controls.Add(this.labelDetails);
            resources.ApplyResources(this.panelDetailsTop, "panelDetailsTop");
            this.panelDetailsTop.Name = "panelDetailsTop";
            // 
            // buttonSend
            // 
            resources.ApplyResources(this.buttonSend, "buttonSend");
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // labelDetails
            // 
            resources.ApplyResources(this.labelDetails, "labelDetails");
            this.labelDetails.Name = "labelDetails";
            // 
            // panelBase
            // 
            this.panelBase.Controls.Add(this.checkBoxShowDetails);
            this.panelBase.Controls.Add(this.panelButtons);
            this.panelBase.Controls.Add(this.panelMessage);
            this.panelBase.Controls.Add(this.panelTop);
            resources.ApplyResources(this.panelBase, "panelBase");
            this.panelBase.Name = "panelBase";
            // 
            // C_Exception
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDetails);
            this.Controls.Add(this.panelBase);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "C_Exception";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.FormException_Load);
            this.ResizeEnd += new System.EventHandler(this.FormException_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormException_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormException_KeyPress);
            this.Resize += new System.EventHandler(this.FormException_Resize);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelMessage.ResumeLayout(false);
            this.panelMessage.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelDetails.ResumeLayout(false);
            this.panelDetailsMessage.ResumeLayout(false);
            this.panelDetailsMessage.PerformLayout();
            this.panelDetailsTop.ResumeLayout(false);
            this.panelDetailsTop.PerformLayout();
            this.panelBase.ResumeLayout(false);
            this.panelBase.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
