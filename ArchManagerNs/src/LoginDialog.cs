/*
 * Registers the product: Register copies the email and order id into the user taken from the
 * parent's AMUser as username and password, authenticates, and on success flushes engine settings
 * and closes, while Trial Mode closes without authenticating. CenterToRange only stores a position
 * that the Load handler applies, so it must be called before the dialog is shown.
 */
using System;
using System.Windows;
using System.Windows.Forms;



using AMServeLib;
using ArchManagerNs.Resources;


namespace ArchManagerNs {
    public partial class LoginDialog : Form {

        IAMAccess _Parent = null;
        User _User = null;

        int mcx = 0;
        int mcy = 0;

        public LoginDialog( IAMAccess Parent ) {
            _Parent = Parent;
            _User = _Parent.AMUser;

            InitializeComponent();

            Text = ProductResources.str_register;

            textBox_registration.Text = ProductResources.str_registration_info;
            linkLabel_Purchase.Text = ProductResources.str_purchase_now;

            button_UseTrial.Text = ProductResources.str_trial_mode;
            button_Register.Text = ProductResources.str_register;

            label_regEmail.Text = ProductResources.str_email;
            label_regOrderID.Text = ProductResources.str_orderid;
        }

        public void CenterToRange( System.Drawing.Point upperLeft, System.Drawing.Point lowerRight ) {
            // Example: range (0,0)-(800,600) and a 400x300 dialog give mcx 200 and mcy 150.
            mcx = ( upperLeft.X + lowerRight.X ) / 2 - Size.Width / 2;
            mcy = ( upperLeft.Y + lowerRight.Y ) / 2 - Size.Height / 2;
        }



        private void button_Register_Click( object sender, EventArgs e ) {
            _User.Username = textBox_Email.Text;
            _User.Password = textBox_OrderId.Text;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            _User.Authenticate();
            this.Cursor = System.Windows.Forms.Cursors.Default;
            // On failure the dialog stays open with the entered values so the user can retry.
            if( !_User.IsAuthenticated ) {
	            MessageBoxEx.Show( this, ProductResources.str_unable_to_auth, ProductResources.str_invalid_registration );
                return;
            }
            MessageBoxEx.Show( this, ProductResources.str_thanks_registered + " " + _User.Username, ProductResources.str_registration_complete );
            
            _Parent.AMEngine.FlushSettings();
			
            Close();
        }

        private void button_UseTrial_Click( object sender, EventArgs e ) {
            Close();
        }

        private void linkLabel_Purchase_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e ) {
            _Parent.OpenUrl( Utility.ProductPurchaseUrl );
        }

        private void LoginDialog_Load( object sender, EventArgs e ) {
            // If either coordinate is 0 or below, the stored position is ignored and the form
            // keeps its CenterParent start position.
            if( mcx > 0 && mcy > 0 ) {
                Location = new System.Drawing.Point( mcx, mcy );
            }
        }

    }
}
