using System;
using System.Windows.Forms;

namespace AspxFormsGen5
{
    /// <summary>
    /// The window shown at start when no valid serial file is found.
    /// </summary>
    public partial class ActivationForm : Form
    {
        public ActivationForm()
        {
            throw new NotImplementedException("ActivationForm: filled by the issue \"Licence\" (issue 6)");
        }
    }
}
