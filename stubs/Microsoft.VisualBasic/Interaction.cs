// Stand-in for the Visual Basic runtime: the MsgBox and Err members OpenHelp calls.
using System;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    public enum MsgBoxStyle { Exclamation = 48 }

    public static class Interaction
    {
        public static void MsgBox(object Prompt, MsgBoxStyle Buttons, object Title)
        {
            MessageBox.Show(Prompt + "", Title + "", MessageBoxButtons.OK, (MessageBoxIcon)Buttons);
        }
    }
}

namespace Microsoft.VisualBasic.CompilerServices
{
    public static class ProjectData
    {
        /// <summary>
        /// Empty in this stub, unlike the Visual Basic runtime, which records the exception in the
        /// Err object.
        /// </summary>
        public static void SetProjectError(Exception ex)
        {
        }

        public static void ClearProjectError()
        {
        }
    }
}
