/*
 * Keeps two flags, whether to save views and whether to skip the save question, plus a one-level
 * snapshot so a caller can force saving without a prompt and later restore the earlier choices.
 */
namespace Beaver.Forms.Defaults
{
    public class AskForSaveViewDlg
    {
        public AskForSaveViewDlg()
        {
        }

        public bool DontShowSaveViewQuestion
        {
            get
            {
                return mbDontShowSaveViewQuestion;
            }
            set
            {
                mbDontShowSaveViewQuestion = value;
            }
        }
        public bool IsToSave
        {
            get
            {
                return mbIsToSave;
            }
            set
            {
                mbIsToSave = value;
            }
        }

        /// <summary>
        /// Snapshots the flags first so SavingReactivate can undo the forced values.
        /// </summary>
        public void SavingDeactivate()
        {
            SaveValues();
            DontShowSaveViewQuestion = true;
            IsToSave = true;
        }

        public void SavingReactivate()
        {
            RestoreValues();
        }

        public void SaveValues()
        {
            save_mDontShowSaveViewQuestion = DontShowSaveViewQuestion;
            save_mSaveTheViews = IsToSave;
            saved = true;
        }

        /// <summary>
        /// Acts only after a SaveValues call, then clears the marker so a repeated call changes
        /// nothing.
        /// </summary>
        public void RestoreValues()
        {
            if (saved)
            {
                DontShowSaveViewQuestion = save_mDontShowSaveViewQuestion;
                IsToSave = save_mSaveTheViews;
                saved = false;
            }
        }

        private bool mbDontShowSaveViewQuestion;
        /// <summary>
        /// Saving is on by default.
        /// </summary>
        private bool mbIsToSave = true;
        private bool save_mDontShowSaveViewQuestion;
        private bool save_mSaveTheViews;
        private bool saved;
    }
}
