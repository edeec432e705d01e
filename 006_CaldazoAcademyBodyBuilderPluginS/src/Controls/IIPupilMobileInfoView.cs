/*
 * Declares a view contract for a pupil's mobile sync status. A caller pushes the state text and
 * the training and profile sync-date texts through set-only properties, toggles the two force-sync
 * switches and shows messages. The view answers through the ForceTrainingSync and ForceProfileSync
 * events.
 */
using System;
using Caldazo.Academy.BodyBuilderPlugin.Sections.Controls;
using Caldazo.Academy.Lib.DataObjects;

namespace Caldazo.Academy.BodyBuilderPlugin.Sections.Controls
{
    public delegate void ChangePupilSelectedDelegate(Pupil pupil, Person person);
    public interface IPupilMobileInfoView
    {
        string StateText { set; }
        string TrainingSyncDateText { set; }
        string TrainingSyncDateFromNowText { set; }
        string TrainingSyncDateWeekdayText { set; }
        string ProfileSyncDateText { set; }
        string ProfileSyncDateFromNowText { set; }
        string ProfileSyncDateWeekdayText { set; }

        bool ForceTrainingToSyncEnabled { get;  set; }
        bool ForceProfileToSyncEnabled { get; set; }

        void ShowMessage(string message);

        event EventHandler ForceTrainingSync;
        event EventHandler ForceProfileSync;
    }
}
