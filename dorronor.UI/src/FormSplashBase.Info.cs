/*
 * Supplies the splash window's texts and builds its look when the form loads. It sets the
 * background image if the configured file exists, then stacks one label each for product, version
 * and company at labelStarting's left edge. The virtual properties default to the application's
 * own values or to empty strings, and a derived splash overrides them to change what is shown.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace dorronor.UI
{
    /// <summary>
    /// What the splash shows: the image in SplashFileName (relative to the program's folder), the
    /// product, its version and the company. Derived classes supply the texts.
    /// </summary>
    public partial class FormSplashBase
    {
        /// <summary>
        /// new hides the form's own ProductName so that a derived class can override it; OnLoad
        /// reads the text through this property.
        /// </summary>
        protected new virtual string ProductName { get { return Application.ProductName; } }
        public virtual string ProductVersionString { get { return Application.ProductVersion; } }
        public new virtual string CompanyName { get { return Application.CompanyName; } }
        public virtual string SplashFileName { get { return string.Empty; } }
        public virtual string FileNameDescription { get { return string.Empty; } }
        public virtual string AssemblyVersion { get { return Assembly.GetName().Version.ToString(); } }

        /// <summary>
        /// The program's assembly.
        /// </summary>
        protected Assembly Assembly
        {
            get { return GetType().Assembly; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Backslashes become the platform separator so that a Windows-style relative name also
            // resolves elsewhere. An empty name skips the image, even though Path.Combine then
            // yields the folder itself.
            string image = Path.Combine(Application.StartupPath, SplashFileName.Replace('\\', Path.DirectorySeparatorChar));
            if (SplashFileName.Length > 0 && File.Exists(image))
            {
                BackgroundImage = Image.FromFile(image);
                BackgroundImageLayout = ImageLayout.Stretch;
            }
            // Labels start at y 100, and each one goes 8 pixels below the previous; with heights
            // of 13 they sit at 100, 121 and 142.
            int y = 100;
            foreach (string text in new string[] { ProductName, ProductVersionString, CompanyName })
            {
                Label label = new Label();
                label.AutoSize = true;
                label.BackColor = Color.Transparent;
                label.Font = labelStarting.Font;
                label.Location = new Point(labelStarting.Left, y);
                label.Text = text;
                Controls.Add(label);
                y += label.PreferredHeight + 8;
            }
        }
    }
}
