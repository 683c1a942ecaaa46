/*
 * Provides a dialog with two modes, and both end in Utilities.FileErrorReport. The two-argument
 * constructor sets up a bug report: the exception text is read-only and stays hidden until the
 * details button expands the form. The parameterless constructor builds on that and turns the
 * dialog into a feedback form with an editable text box that is always shown. The buttons only set
 * submitReport and DialogResult. Sending happens in OnClosing, which can cancel the close when the
 * send fails or when unsent text would be lost.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace Velnovik.Netlicious.Misc
{
    internal partial class ErrorDialog : BaseForm
    {
        /// <summary>
        /// Both images come from embedded resources and are disposed with the form in Dispose.
        /// </summary>
        private readonly Image ExclamationImage = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Velnovik.Netlicious.Misc.Exclamation.png"));
        private readonly Image PencilImage = Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Velnovik.Netlicious.Misc.Pencil.png"));
        /// <summary>
        /// Although readonly, this is set twice in the parameterless constructor: to true by the
        /// chained constructor, then to false.
        /// </summary>
        private readonly bool bugReport;
        /// <summary>
        /// Holds the designer's caption, so ShowDetails can add its arrows without stacking them.
        /// </summary>
        private readonly string detailsButtonText;
        private bool submitReport;
        private string _EnvironmentDetail;
        private string _ErrorDetail;
        private bool _ShowDetails;

        #region Initialization

        public ErrorDialog()
            : this(null, null)
        {
            // This first call runs while bugReport is still true, so it sizes the form 540 by 400.
            // The second call below comes after bugReport is false and gives the 400 by 400
            // feedback size.
            this.ShowDetails = true;
            bugReport = false;
            Text = "Netlicious : Submit Feedback";
            labelControl1.Text = "Use this form to send us your comments. We read all feedback\ncarefully and appreciate your suggestions. If you would like\na response please be sure to include your email address.";
            simpleButtonSendError.Text = "&Send Feedback";
            simpleButtonDontSend.Text = "&Cancel";
            
            transparentPanelIcon.BackgroundImage = PencilImage;
            
            memoEditExceptionDetail.Properties.NullText = "[ Enter your suggestion and click the Submit button. ]";
            memoEditExceptionDetail.Properties.ReadOnly = false;
            memoEditExceptionDetail.Properties.WordWrap = true;

            this.ShowDetails = true;
            simpleButtonDetails.Visible = false;

            this.ActiveControl = this.memoEditExceptionDetail;
        }

        public ErrorDialog(string exceptionDetail, string environmentDetail)
        {
            InitializeComponent();
            NetliciousStyleController.SetFormStyles(this);
            // Must run before ShowDetails is set below, because the setter builds the button text
            // from this value.
            detailsButtonText = this.simpleButtonDetails.Text;
            bugReport = true;
            EnvironmentDetail = environmentDetail;
            ErrorDetail = exceptionDetail;
            this.ShowDetails = false;
            memoEditExceptionDetail.Properties.WordWrap = false;

            transparentPanelIcon.BackgroundImage = ExclamationImage;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In bug-report mode this fills the memo with the exception text. Closing without
            // sending then asks for confirmation whenever that text is not blank.
            memoEditExceptionDetail.Text = ErrorDetail ?? string.Empty;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // If filing fails, the form stays open with submitReport still true. Another close
            // attempt therefore tries to send again, unless Don't Send has cleared the flag.
            if (submitReport)
            {
                if (!Utilities.FileErrorReport(ErrorDetail, EnvironmentDetail))
                {
                    XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(this), "This report was not sent successfully.\nPlease make sure you are connected to the Internet and try again.");
                    e.Cancel = true;
                }
            }
            else if (memoEditExceptionDetail.Text.Trim().Length > 0)
            {
                // Only Yes lets the form close; No and Cancel both keep it open.
                DialogResult result = XtraMessageBox.Show(NetliciousStyleController.GetMessageBoxLookAndFeel(this), "This report has not been sent.\nAre you sure you want to close this window without sending the report?", "Are you sure?", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button3);
                if (result != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region Properties

        public string EnvironmentDetail
        {
            get
            {
                return _EnvironmentDetail;
            }
            set
            {
                _EnvironmentDetail = value;
            }
        }

        public string ErrorDetail
        {
            get
            {
                return _ErrorDetail;
            }
            set
            {
                _ErrorDetail = value;
            }
        }

        public bool ShowDetails
        {
            get
            {
                return _ShowDetails;
            }
            set
            {
                _ShowDetails = value;
                this.SuspendLayout();
                if (_ShowDetails)
                {
                    simpleButtonDetails.Text = "<< " + detailsButtonText;
                    memoEditExceptionDetail.Visible = true;
                    this.FormBorderStyle = FormBorderStyle.Sizable;
                    // The expanded size depends on the mode: 540 by 400 for a bug report, 400 by
                    // 400 for feedback. The collapsed form is always 540 by 150 with a fixed
                    // border.
                    this.Size = new System.Drawing.Size(bugReport ? 540 : 400, 400);
                }
                else
                {
                    simpleButtonDetails.Text = detailsButtonText + " >>";
                    memoEditExceptionDetail.Visible = false;
                    this.FormBorderStyle = FormBorderStyle.Fixed3D;
                    this.Size = new System.Drawing.Size(540, 150);
                }
                this.ResumeLayout();
            }
        }        
        #endregion

        #region Event Handlers

        private void simpleButtonDontSend_Click(object sender, EventArgs e)
        {
            // When Utilities.IsEasterEggSet is on, each of the three buttons also copies
            // ErrorDetail to the clipboard.
            if (Utilities.IsEasterEggSet)
                Utilities.CopyTextToClipboard(ErrorDetail);
            submitReport = false;
            this.DialogResult = DialogResult.Cancel;
        }

        private void simpleButtonDetails_Click(object sender, EventArgs e)
        {
            if (Utilities.IsEasterEggSet)
                Utilities.CopyTextToClipboard(ErrorDetail);
            this.ShowDetails = !ShowDetails;
        }

        private void simpleButtonSendError_Click(object sender, EventArgs e)
        {
            if (Utilities.IsEasterEggSet)
                Utilities.CopyTextToClipboard(ErrorDetail);
            // In feedback mode the typed text becomes the report body, as it stands at each send.
            if(!bugReport)
                ErrorDetail = memoEditExceptionDetail.Text;
            // A missing environment text is filled from Program.EnvironmentDetail; the feedback
            // constructor never sets it.
            if (EnvironmentDetail == null)
                EnvironmentDetail = Program.EnvironmentDetail;
            submitReport = true;
            // This overrides the designer's Cancel result. Setting DialogResult closes the modal
            // form, and OnClosing then does the sending.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
