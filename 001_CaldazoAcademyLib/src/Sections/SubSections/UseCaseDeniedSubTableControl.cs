/*
 * A tree-view sub-table that shows which use cases are denied to the selected access profile and
 * lets the user toggle them. Checking a node queues an insert action and unchecking it queues a
 * delete action. A background thread drains the queue, writing each RelDeniedProfileUseCase
 * change, then sleeps until a new action or Terminate signals it, or 60 seconds pass. Refresh
 * requests go through a 500 ms timer whose handler reloads the tree through WaitThread for the
 * current Row and filter. BeforeCheck vetoes changes when permission is missing or the profile is
 * read-only.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq.Expressions;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using ControlsLib.TreeView;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Util;
using TalnoZa.Dispose;
using TalnoZa.Patterns;

#endregion

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    public class UseCaseDeniedSubTableControl : SubTableTreeViewControl, IntelliDisposable
    {
        /// <summary>
        /// Passed along with the filter to SelectByAccessProfile on every reload.
        /// </summary>
        public string _prefixWord;
        /// <summary>
        /// Pending writes shared by the UI thread (AfterCheck) and the worker thread. Every access
        /// locks on the queue object itself.
        /// </summary>
        private readonly Queue<UseCaseDeniedAction> _useCaseDeniedActionQueue = new Queue<UseCaseDeniedAction>();
        /// <summary>
        /// Wakes the worker as soon as an action is queued, and again on Terminate.
        /// </summary>
        private readonly AutoResetEvent _autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// The Elapsed handler stops the timer on its first tick, so refresh requests arriving
        /// while it runs collapse into one reload.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        /// <summary>
        /// Set by OnRefreshTableRequest and read later on the timer tick, so the last filter stored
        /// before the tick is the one used.
        /// </summary>
        private string _filter;
        private Thread _process;
        private bool _isRunnning;
        private IContainer components;

        /// <summary>
        /// Creates no worker thread, timer handler or tree handlers. Only the two-argument
        /// constructor sets the control up.
        /// </summary>
        public UseCaseDeniedSubTableControl()
        {
        }

        public UseCaseDeniedSubTableControl(string prefixWord, TableSectionControl sectionOwner)
            : base()

        {
            InitializeComponent();

            SingletonPattern<IntelliDispose>.Instance.Register(this, int.MaxValue);

            // The worker dequeues one action at a time under the lock but executes it outside the
            // lock. This lets the UI thread keep enqueuing during a slow database write. Once the
            // queue is empty, the worker waits.
            _process = new Thread(() =>
                                      {
                                          while (_isRunnning)
                                          {
                                              while (true)
                                              {
                                                  UseCaseDeniedAction action;
                                                  lock (_useCaseDeniedActionQueue)
                                                  {
                                                      if (_useCaseDeniedActionQueue.Count == 0) break;
                                                      action = _useCaseDeniedActionQueue.Dequeue();
                                                  }
                                                  try
                                                  {
                                                      Execute(action);
                                                  }
                                                  catch (Exception)
                                                  {
                                                      // A failed action is dropped so the worker keeps running.
                                                  }
                                              }
                                              // The 60-second timeout is only a fallback, since
                                              // AfterCheck and Terminate call Set. After Terminate
                                              // wakes the worker, the outer loop test ends the
                                              // thread without draining the queue again.
                                              _autoResetEvent.WaitOne(TimeSpan.FromSeconds(60));
                                          }
                                      });

            // The flag must be true before Start; otherwise the new thread could read it as false
            // and exit immediately.
            _isRunnning = true;
            _process.Start();

            // In the designer, only the worker thread is created. No owner, handlers or timer tick
            // are wired up.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                SectionOwner = sectionOwner;
                IsChangeVisible = false;
                _prefixWord = prefixWord;
                CheckStateColumnName = "REL_DENIED_PROFILE_USE_CASE_ID";
                treeViewCtrl.AfterCheck += treeViewCtrl_AfterCheck;
                treeViewCtrl.BeforeCheck += treeViewCtrl_BeforeCheck;

                timer.Interval = 500;

                // Runs on a thread-pool thread. The reload itself is handed to WaitThread together
                // with SectionOwner.
                timer.Elapsed += delegate(object sender,ElapsedEventArgs args)
                                     {
                                         timer.Stop();
                                         var waitThread = new WaitThread<int, Func<int>>(SectionOwner, () =>
                                         {
                                             // When no profile row is selected, the control is
                                             // disabled instead of loaded.
                                             if (Row != null)
                                             {
                                                 Enabled = true;
                                                 FillTable(
                                                 RelDeniedProfileUseCase.SelectByAccessProfile(
                                                     Convert.ToInt64(Row["id"]), _filter, _prefixWord));
                                             }
                                             else
                                             {
                                                 Enabled = false;
                                             }
                                             return 0;
                                         });

                                         waitThread.Execute(new object[0]);
                                     };
            }
        }


        public void Terminate()
        {
            _isRunnning = false;
            _autoResetEvent.Set();
        }

        private void treeViewCtrl_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Check changes made while Loading is true pass through without any checks.
            if (!Loading)
            {
                // The check is cancelled both for a missing permission and for a read-only
                // profile. The message below is shown only in the read-only case.
                if (!VerifyPermission() || ReadOnly)
                {
                    e.Cancel = true;
                }

                if (ReadOnly)
                {
                    MessageBox.Show(this,
                                    "Não é permitido alterar perfis gerenciados pela caldazo. Você pode inserir um novo perfil e colocar as permissões que desejar.");
                }
            }
        }

        public Boolean IsLocked { get; set; }

        protected virtual Boolean VerifyPermission()
        {
            // Builds an expression that calls the static CommomPermission.CanChangeAccessProfile
            // method and passes it to PermissionManager.IsChecked.
            return SingletonPattern<PermissionManager>.Instance.IsChecked(Expression.Lambda<Action>(Expression.Call(null, typeof(CommomPermission).GetMethod("CanChangeAccessProfile"))));
        }

        private void treeViewCtrl_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only changes made while the tree has focus are queued. Changes made while it is
            // unfocused write nothing to the database.
            if (((TriStateTreeView)sender).Focused)
            {
                if (e.Node.Checked)
                {
                    // A checked node means denied, so an insert is queued for the pair made of
                    // Row["ID"] and the node's DataRow ID. Set wakes the worker at once.
                    lock (_useCaseDeniedActionQueue)
                    _useCaseDeniedActionQueue.Enqueue(new UseCaseDeniedAction
                                                          {
                                                              ActionType =
                                                                  UseCaseDeniedAction.EnumActionType.Insert,
                                                              AccessProfileId = Convert.ToInt64(Row["ID"]),
                                                              UseCaseId =
                                                                  Convert.ToInt64(((DataRow) e.Node.Tag)["ID"])
                                                          });
                    _autoResetEvent.Set();
                }
                else
                {
                    // An unchecked node queues a delete for the same profile and use-case pair.
                    lock (_useCaseDeniedActionQueue)
                    _useCaseDeniedActionQueue.Enqueue(new UseCaseDeniedAction
                                                          {
                                                              ActionType =
                                                                  UseCaseDeniedAction.EnumActionType.Delete,
                                                              AccessProfileId = Convert.ToInt64(Row["ID"]),
                                                              UseCaseId =
                                                                  Convert.ToInt64(((DataRow) e.Node.Tag)["ID"])
                                                          });
                    _autoResetEvent.Set();
                }
            }
        }

        /// <summary>
        /// Only stores the filter and starts the timer; the reload happens on the tick. The row
        /// argument is not used, because the tick reads the Row property.
        /// </summary>
        protected override void OnRefreshTableRequest(string filter, DataRow row)
        {
            _filter = filter;
            timer.Start();
        }

        /// <summary>
        /// Left empty because the insert button is hidden in InitializeComponent; links are added
        /// by checking nodes.
        /// </summary>
        protected override void OnInsertRecord()
        {
        }

        public Boolean ReadOnly { get; set; }

        /// <summary>
        /// Runs on the worker thread. An insert always creates a new link row for the pair.
        /// </summary>
        private void Execute(UseCaseDeniedAction useCaseDeniedAction)
        {
            if (useCaseDeniedAction.ActionType == UseCaseDeniedAction.EnumActionType.Insert)
            {
                var rel = new RelDeniedProfileUseCase();
                rel.UseCaseId = useCaseDeniedAction.UseCaseId;
                rel.AccessProfileId = useCaseDeniedAction.AccessProfileId;
                rel.Insert();
            }
            else
            {
                RelDeniedProfileUseCase rel = RelDeniedProfileUseCase.SelectByAccessProfileAndUseCase(
                    new[] {useCaseDeniedAction.AccessProfileId}, useCaseDeniedAction.UseCaseId);

                // An Id of 0 is treated as no matching link, and in that case the delete is
                // skipped.
                if (rel.Id != 0)
                {
                    rel.Delete();
                }
            }
        }

        /// <summary>
        /// Disposes only the designer components. The worker thread is stopped through Terminate,
        /// not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UseCaseDeniedSubTableControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.IsChangeVisible = false;
            this.IsInsertVisible = false;
            this.IsRemoveVisible = false;
            this.Name = "UseCaseDeniedSubTableControl";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Nested type: UseCaseDeniedAction

        /// <summary>
        /// Plain record of one queued write: which profile and use-case link to insert or delete.
        /// </summary>
        public class UseCaseDeniedAction
        {
            public enum EnumActionType
            {
                Insert = 0,
                Delete = 1
            }

            public EnumActionType ActionType;
            public Int64 UseCaseId;
            public Int64 AccessProfileId;
        }

        #endregion

    }
}
