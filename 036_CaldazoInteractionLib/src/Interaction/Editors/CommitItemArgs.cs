/*
 * Event arguments with one read-only flag, set in the constructor, that tells whether a commit was
 * confirmed.
 */
using System;

namespace Caldazo.Interaction.Lib.Interaction.Editors
{
    public class CommitItemArgs : EventArgs
    {
        private readonly bool _confirmed;

        public CommitItemArgs(bool confirmed)
        {
            _confirmed = confirmed;
        }

        public bool Confirmed { get { return _confirmed; } }
    }
}
