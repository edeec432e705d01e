/*
 * Shows the use cases of one access profile as a checkable tree and saves each check change to the
 * database on a background thread. Checking a node enqueues an Insert action and unchecking one
 * enqueues a Delete. The UI thread and the worker share that queue under a lock, and an
 * AutoResetEvent wakes the worker when something is added. A refresh request stores the filter and
 * starts a 500 ms one-shot timer, whose handler loads the tree through WaitThread. The worker
 * keeps looping until Terminate clears its flag.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using ControlsLib.TreeView;
using Caldazo.Academy.Lib.Util;
using Caldazo.Academy.Lib.DataObjects;
using Caldazo.Academy.Lib.Sections.Dialogs;
using Caldazo.Academy.Lib.Sections.Inputs;
using TalnoZa.Patterns;
using TalnoZa.Dispose;
using Caldazo.Academy.Lib.AccessProfilePermissions;
using System.Linq.Expressions;

namespace Caldazo.Academy.Lib.Sections.SubSections
{
    public class UseCaseSubTableControl : SubTableTreeViewControl, IntelliDisposable
    {
        /// <summary>
        /// One pending check change: which use case to link to, or unlink from, which access
        /// profile.
        /// </summary>
        public class UseCaseAction
        {
            public enum EnumActionType
            {
                Insert,
                Delete
            }

            public EnumActionType ActionType;
            public Int64 UseCaseId;
            public Int64 AccessProfileId;
        }

        public string _prefixWord;
        /// <summary>
        /// One-shot delay between a refresh request and the actual load; its Elapsed handler stops
        /// it before loading.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        private Queue<UseCaseAction> _useCaseActionQueue = new Queue<UseCaseAction>();
        /// <summary>
        /// Signalled after each enqueue and by Terminate, so the worker does not sit out its full
        /// 60-second wait.
        /// </summary>
        private AutoResetEvent _autoResetEvent = new AutoResetEvent(false);
        /// <summary>
        /// Holds the latest filter from OnRefreshTableRequest, read when the timer fires.
        /// </summary>
        private string _filter;
        private Thread _process;
        private bool _isRunnning;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Does no setup: no worker thread, handlers or timer are created.
        /// </summary>
        public UseCaseSubTableControl()
        {
        }

        public UseCaseSubTableControl(string prefixWord, TableSectionControl sectionOwner)
        {
            InitializeComponent();
            SingletonPattern<TalnoZa.Dispose.IntelliDispose>.Instance.Register(this, int.MaxValue);
            // Worker loop: it drains the queue, then waits until AfterCheck signals or 60 seconds
            // pass. The queue is shared with the UI thread and is used under its own lock.
            _process = new Thread(() =>
            {
                while (_isRunnning)
                {
                    while (true)
                    {
                        UseCaseAction action;
                        lock (_useCaseActionQueue)
                        {
                            if (_useCaseActionQueue.Count == 0)
                                break;
                            action = _useCaseActionQueue.Dequeue();
                        }
                        try
                        {
                            // Runs on the worker outside the lock, so the UI thread can keep
                            // enqueueing while a database call is in progress.
                            Execute(action);
                        }
                        catch (Exception)
                        {
                            // A failed change is skipped so the remaining ones are still saved.
                        }
                    }
                    // Returns after 60 seconds even without a signal, so the flag is rechecked at
                    // least that often.
                    _autoResetEvent.WaitOne(TimeSpan.FromSeconds(60));
                }
            });
            // Set before Start; otherwise the thread could read false on its first check and exit
            // at once.
            _isRunnning = true;
            _process.Start();
            // When the designer creates the control, the thread still starts, but no handlers are
            // wired and nothing loads.
            if (System.ComponentModel.LicenseManager.UsageMode != System.ComponentModel.LicenseUsageMode.Designtime)
            {
                this.SectionOwner = sectionOwner;
                this._prefixWord = prefixWord;
                this.IsChangeVisible = false;
                this.CheckStateColumnName = "REL_ACCESS_PROFILE_USE_CASE_ID";
                treeViewCtrl.AfterCheck += new TreeViewEventHandler(treeViewCtrl_AfterCheck);
                treeViewCtrl.BeforeCheck += new TreeViewCancelEventHandler(treeViewCtrl_BeforeCheck);
                timer.Interval = 500;
                timer.Elapsed += (sender, args) =>
                {
                    // Stopping first turns each Start into a single load. Requests that arrive
                    // before it fires share that one load, which uses the latest _filter.
                    timer.Stop();
                    WaitThread<Int32, Func<Int32>> waitThread = new WaitThread<Int32, Func<Int32>>(SectionOwner, () =>
                    {
                        if (this.Row != null)
                        {
                            // The row's id is the access profile. With no row the control is
                            // disabled, so no checks can be made without a profile to attach them
                            // to.
                            this.Enabled = true;
                            this.FillTable(RelAccessProfileUseCase.SelectByAccessProfile(Convert.ToInt64(this.Row["id"]), _filter, _prefixWord));
                        }
                        else
                        {
                            this.Enabled = false;
                        }

                        // The value is unused; Func<Int32> only requires one.
                        return 0;
                    });

                    waitThread.Execute();
                };
            }
        }

        public void Terminate()
        {
            // Clears the flag, then signals, so the wait returns at once and the loop exits at its
            // next flag check.
            _isRunnning = false;
            _autoResetEvent.Set();
        }

        private void treeViewCtrl_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // While Loading is true every check change is allowed, so the tree can be filled
            // regardless of permission or ReadOnly.
            if (!this.Loading)
            {
                if (!this.VerifyPermission() || this.ReadOnly)
                {
                    // Cancelling keeps the node in its old state, so no AfterCheck follows and
                    // nothing is queued.
                    e.Cancel = true;
                }

                // Only ReadOnly shows a message; a missing permission cancels the check without
                // one here.
                if (this.ReadOnly)
                {
                    MessageBox.Show(this, "Não é permitido alterar perfis gerenciados pela caldazo. Você pode inserir um novo perfil e colocar as permissões que desejar.");
                }
            }
        }

        public bool IsLocked { get; set; }

        protected virtual bool VerifyPermission()
        {
            // Virtual, so a derived control can supply a different check.
            return SingletonPattern<PermissionManager>.Instance.IsChecked(() => CommomPermission.CanChangeAccessProfile());
        }

        private void treeViewCtrl_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TriStateTreeView tree = (TriStateTreeView)sender;

            // Check changes made while the tree lacks focus produce no saved action.
            if (tree.Focused)
            {
                if (e.Node != null && e.Node.Checked == true)
                {
                    lock (this._useCaseActionQueue)
                    {
                        // The node's Tag holds its use case's DataRow, and Row["ID"] is the access
                        // profile; the event is set only after the lock is released.
                        this._useCaseActionQueue.Enqueue(new UseCaseAction() { ActionType = UseCaseAction.EnumActionType.Insert, AccessProfileId = Convert.ToInt64(this.Row["ID"]), UseCaseId = Convert.ToInt64(((DataRow)e.Node.Tag)["ID"]) });
                    }
                    this._autoResetEvent.Set();
                }
                else
                {
                    lock (this._useCaseActionQueue)
                    {
                        // Unchecking enqueues a Delete for the same profile and use-case pair.
                        this._useCaseActionQueue.Enqueue(new UseCaseAction() { ActionType = UseCaseAction.EnumActionType.Delete, AccessProfileId = Convert.ToInt64(this.Row["ID"]), UseCaseId = Convert.ToInt64(((DataRow)e.Node.Tag)["ID"]) });
                    }
                    this._autoResetEvent.Set();
                }
            }
        }

        protected override void OnRefreshTableRequest(string filter, System.Data.DataRow row)
        {
            this._filter = filter;
            // The load is deferred to the timer's Elapsed handler, 500 ms later.
            timer.Start();
        }

        protected override void OnInsertRecord()
        {
            using (DlgFastInputControlContainer inputContainer = new DlgFastInputControlContainer())
            {
                inputContainer.Text = "Inserir Caso de Uso Para o Perfil de Acesso...";
                inputContainer.Description = "Os campos em negrito são de preenchimento obrigatório.";

                RelAccessProfileUseCaseInputControl inputCtrl = new RelAccessProfileUseCaseInputControl();
                inputCtrl.InputRole = InputControl.InputRoles.Insert;
                inputCtrl.AccessProfileId = Convert.ToInt64(this.Row["ID"]);
                inputContainer.InnerControl = inputCtrl;
                inputContainer.ShowDialog(this);
                // Reloads after the dialog closes, whether the user saved or not.
                RefreshTable();
            }
        }

        public Boolean ReadOnly { get; set; }

        private void Execute(UseCaseAction useCaseAction)
        {
            if (useCaseAction.ActionType == UseCaseAction.EnumActionType.Insert)
            {
                // Insert always creates a new link record, without first looking for an existing
                // one.
                RelAccessProfileUseCase obj = new RelAccessProfileUseCase();
                obj.UseCaseId = useCaseAction.UseCaseId;
                obj.AccessProfileId = useCaseAction.AccessProfileId;
                obj.Insert();
            }
            else
            {
                // Looks up the existing link for this profile and use case. An Id of 0 means none
                // was found, so nothing is deleted, for example when the matching Insert failed
                // earlier.
                RelAccessProfileUseCase obj = RelAccessProfileUseCase.SelectByAccessProfileAndUseCase(new Int64[] { useCaseAction.AccessProfileId }, useCaseAction.UseCaseId);

                if (obj.Id != 0)
                    obj.Delete();
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.IsChangeVisible = false;
            this.IsInsertVisible = false;
            this.IsRemoveVisible = false;
            this.Name = "UseCaseSubTableControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
