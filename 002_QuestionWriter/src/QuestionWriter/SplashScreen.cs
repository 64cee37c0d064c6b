/*
 * Shows a borderless, topmost 500x400 window centred on screen, with a background image loaded
 * from a file under Constants.appPath and a label holding license text. A timer created in
 * InitializeComponent disposes the form on its first tick, after 1 s, or after 7 s for a basic
 * license.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Shared;
using Shared.BaseForms;
using Shared.Miscellenous;

namespace QuestionWriter
{
    // 004's namespace Utilities would hide the shared one.
    using Utilities = Shared.Miscellenous.Utilities;

    /// <summary>
    ///     This is the splash screen that is displayed on startup.
    /// </summary>
    public class SplashScreen : BaseForm
    {
        private Timer timer2;
        private Label label1;
        private IContainer components;
        /// <summary>
        /// Created once by the static constructor and shared by every instance, so repeated splash
        /// screens draw from one sequence.
        /// </summary>
        public static Random random;

        public SplashScreen()
        {
            nyHIlauFbDeoQAJwKw.we56DWMYTur9C6rqcG.SLV0fFIsptsZtjvFft17();
            InitializeComponent();
            label1.Text = Utilities.GetStringLicenseInfo();
            if (Utilities.IsBasicLicense())
            {
                // Next(15) yields 0 to 14, so n runs from 1 to 15 and is appended to a fixed key
                // prefix; with n = 7 the label gets what Messages.GetString returns for that
                // prefix followed by "7".
                int n = random.Next(15) + 1;
                label1.Text = Messages.GetString(NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9688) + n);
            }
            // A newline, a fixed line and another newline are put in front of whichever text was
            // chosen above.
            label1.Text = Environment.NewLine + NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9716) + Environment.NewLine + label1.Text;
        }

        /// <summary>
        ///     Clean up any resources being used.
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

        /// <summary>
        ///     Required method for Designer support V create - do not just change
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            if (NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.N4kYqUxn6v(172)) { }
            else
            {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashScreen));
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.timer2.Enabled = true;
            this.timer2.Interval = 1000;

            if (Utilities.IsBasicLicense())
            {
                this.timer2.Interval = 7000;
            }
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);

            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font(NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(7612), 8.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(178)));
            this.label1.Location = new System.Drawing.Point(152, 288);
            this.label1.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(7502);
            this.label1.Size = new System.Drawing.Size(240, 112);
            this.label1.TabIndex = 0;
            // 
            // SplashScreen
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = Image.FromFile(Constants.appPath + NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9744), true);
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9770);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = NGYesUxL1aAGwyPEW4.NnKAtLdOsNKvnSRu7G.PEAYW4UQgZ(9770);
            this.TopMost = true;
            this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Dispose also disposes components, which owns timer2, so the timer stops after this
        /// single tick.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            Dispose();
        }

        static SplashScreen()
        {
            nyHIlauFbDeoQAJwKw.we56DWMYTur9C6rqcG.SLV0fFIsptsZtjvFft17();
            random = new Random();
        }
    }
}
