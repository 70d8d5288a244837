/*
 * Owns a fixed set of worker threads that all pull from one shared tile queue, and fans settings
 * and signals out to every worker. Adding a tile queues it and wakes every worker; those that find
 * the queue empty go back to waiting. StopComputing drops queued tiles and aborts the ones in
 * progress, while Dispose stops and joins each worker before clearing the queue.
 */
namespace Galdanor.Appleman
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    class FracTileThreadPool : IDisposable
    {
        private List<FracTileThread> m_Threads;
        private FracTileQueue m_Queue = new FracTileQueue();

        public FracTileThreadPool()
            : this(0)
        {

        }

        public FracTileThreadPool(int threadCount)
        {
            // Clamps the count: below 1 means one thread per processor, the cap is four per
            // processor, and at least one thread is kept. With 4 processors, 0 gives 4 and 100
            // gives 16.
            if (threadCount < 1) threadCount = Environment.ProcessorCount;
            int maxThreads = Environment.ProcessorCount*4;
            if (threadCount > maxThreads) threadCount = maxThreads;
            if (threadCount < 1) threadCount = 1;

            m_Threads = new List<FracTileThread>();
            for (int i = 0; i < threadCount; i++)
            {
                FracTileThread thread = new FracTileThread(m_Queue);
                m_Threads.Add(thread);
            }
        }

        public FracTileQueue Queue
        {
            get { return m_Queue; }
        }

        public IProgressNotify NotifyTarget
        {
            get
            {
                if (m_Threads == null) return null;
                if (m_Threads.Count < 1) return null;
                // The setter gives every thread the same target, so the first thread's value
                // stands for all of them.
                return m_Threads[0].NotifyTarget;
            }
            set
            {
                if (m_Threads == null) return;
                foreach (FracTileThread thread in m_Threads)
                {
                    thread.NotifyTarget = value;
                }
            }
        }

        public ThreadPriority Priority
        {
            get
            {
                if (m_Threads == null || m_Threads.Count < 1) return ThreadPriority.Normal;
                return m_Threads[0].Priority;
            }

            set
            {
                if (m_Threads == null || m_Threads.Count < 1) return;
                foreach (FracTileThread thread in m_Threads)
                {
                    thread.Priority = value;
                }
            }
        }

        public void WakeUp()
        {
            foreach (FracTileThread thread in m_Threads)
            {
                thread.WakeUp();
            }
        }

        public void StopComputing()
        {
            // The queue is emptied before aborting so a worker whose tile is aborted finds nothing
            // further to pick up.
            m_Queue.Clear();
            foreach (FracTileThread thread in m_Threads)
            {
                thread.Stop();
            }
        }

        public void AddTileToQueue(FracTile tile)
        {
            Queue.AddTile(tile);
            WakeUp();
        }

        #region IDisposable Members

        ~FracTileThreadPool()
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
                if (m_Threads != null)
                {
                    foreach (FracTileThread thread in m_Threads)
                    {
                        // Each thread's Dispose blocks until that worker finishes its current tile
                        // and exits.
                        thread.Dispose();
                    }
                    m_Threads.Clear();
                    m_Threads = null;
                }

                if (m_Queue != null)
                {
                    m_Queue.Clear();
                    m_Queue = null;
                }
            }
        }

        #endregion
    }
}
