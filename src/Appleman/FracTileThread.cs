/*
 * Runs one background worker that takes the next tile from a shared queue, computes it and reports
 * it to the notify target, sleeping on an auto-reset event whenever the queue is empty. WakeUp
 * releases that sleep after tiles are queued, Stop aborts only the tile in progress and leaves the
 * loop running, and Dispose ends the loop and waits for the thread. The thread starts in the
 * constructor at below-normal priority.
 */
namespace Galdanor.Appleman
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    internal class FracTileThread : IDisposable
    {
        private Thread m_Thread;

        private AutoResetEvent m_AutoEvent;
        
        private FracTile m_CurrentTile;

        private IProgressNotify m_NotifyTarget;

        private FracTileQueue m_Queue;

        /// <summary>
        /// Volatile so the worker sees the flag set by Dispose on another thread without caching
        /// it.
        /// </summary>
        private volatile bool m_Stopping;

        public FracTileThread(FracTileQueue queue)
        {
            if (queue == null) throw new ArgumentNullException("queue");

            this.m_Queue = queue;

            this.m_AutoEvent = new AutoResetEvent(false);
            this.m_Thread = new Thread(DoWork);
            m_Thread.Priority = ThreadPriority.BelowNormal;
            m_Thread.Start();
        }

        public ThreadPriority Priority
        {
            get
            {
                if (m_Thread == null) return ThreadPriority.Normal;
                return m_Thread.Priority;
            }
            set
            {
                if (m_Thread != null)
                {
                    m_Thread.Priority = value;
                }
            }
        }

        public IProgressNotify NotifyTarget
        {
            get { return m_NotifyTarget; }
            set { m_NotifyTarget = value; }
        }

        private void DoWork()
        {
            while (!m_Stopping)
            {
                m_CurrentTile = m_Queue.GetNextTile();

                if(m_CurrentTile == null)
                {
                    // If WakeUp was called before this wait, the auto-reset event is already
                    // signaled and the wait returns at once, so a tile queued between the empty
                    // check and the wait is not missed.
                    m_AutoEvent.WaitOne(); // Enter idle state which we are woken from.
                }
                else
                {
                    ComputeCurrentTile();
                }
            }
        }

        private void ComputeCurrentTile()
        {
            if(m_CurrentTile == null) return;

            m_CurrentTile.Compute();

            // The target is read once into a local, so a change from another thread between the
            // null check and the call cannot make the call use null.
            IProgressNotify notify = this.NotifyTarget;
            if (notify != null)
            {
                notify.TileFinished(m_CurrentTile);
            }
            m_CurrentTile = null;
        }

        public void Stop()
        {
            FracTile tile = m_CurrentTile;
            if (tile != null) tile.AbortComputing();
        }

        public void WakeUp()
        {
            m_AutoEvent.Set();
        }

        #region IDisposable Members

        ~FracTileThread()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_Thread != null)
                {
                    // Woken with m_Stopping set, the thread leaves its loop after the current
                    // tile, so the event is closed only after the thread is gone. Thread.Abort
                    // is not used: under Mono it can bring down the whole process.
                    m_Stopping = true;
                    m_AutoEvent.Set();
                    m_Thread.Join();
                    m_Thread = null;
                }

                if (m_AutoEvent != null)
                {
                    m_AutoEvent.Close();
                    m_AutoEvent = null;
                }
            }
        }

        #endregion
    }
}
