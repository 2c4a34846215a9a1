/*
 * Declares an empty search form whose designer setup only creates the component container and sets
 * its scaling and caption.
 */
namespace XML_Parsar
{
    public class frmSearch : System.Windows.Forms.Form
    {
        #region "Dispose"

        /// <summary>
        /// Disposes the designer components only on explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region "Windows Form Designer generated code"
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "frmSearch";
        }
        #endregion

        #region "Constructors"

        public frmSearch() : base()
        {
            //Do not remove this call, it is needed for the windows form editor. 
            InitializeComponent();
        }
        #endregion
    }
}
