/*
 * Groups database work as delegates and runs it in one Firebird transaction on a fresh connection.
 * Enqueue adds work that receives the open transaction. EnqueueAfter adds plain actions that run
 * only once that transaction has committed. Execute runs both queues in insertion order.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;

namespace Caldazo.Academy.PhysicalAssessmentPlugin.PhysicsAssessment.Interactions.Inputs.Commit {
    public class TransactionQueue {
        private readonly string _connectionString;
        private readonly Queue<Action<FbTransaction>> _executeOnTransactionQueue = new Queue<Action<FbTransaction>>();
        private readonly Queue<Delegate> _executeAfterTransactionQueue = new Queue<Delegate>();

        public TransactionQueue(string connectionString) {
            if (connectionString == null) {
                throw new ArgumentNullException(nameof(connectionString));
            }
            _connectionString = connectionString;
        }

        public void Enqueue(Action<FbTransaction> action) {
            _executeOnTransactionQueue.Enqueue(action);
        }

        public void EnqueueAfter(Action action) {
            if (action == null) {
                throw new ArgumentNullException(nameof(action));
            }
            _executeAfterTransactionQueue.Enqueue(action);
        }

        public void Execute() {
            using (var conn = new FbConnection(_connectionString)) {
                conn.Open();
                // ReadUncommitted lets the queued actions read rows other transactions have not
                // yet committed.
                var trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                try {
                    // The queue is iterated, not dequeued, so calling Execute again reruns every
                    // action.
                    foreach (var action in _executeOnTransactionQueue)
                        action(trans);
                    trans.Commit();
                }
                catch (Exception) {
                    // Any failure rolls back everything done so far and rethrows, so the
                    // after-actions never run.
                    trans.Rollback();
                    throw;
                }
                finally {
                    conn.Close();
                }
            }
            // Runs outside the using block, after commit and connection close, so these actions
            // see committed data.
            foreach (var t in _executeAfterTransactionQueue) {
                t.DynamicInvoke();
            }
        }
    }
}
