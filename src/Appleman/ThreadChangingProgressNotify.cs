/*
 * Forwards tile-finished notifications from worker threads to the UI thread of a control, calling
 * the inner target through BeginInvoke so the worker does not wait for the UI. When no inner
 * target is given, the control itself is used if it implements the notify interface.
 */
namespace Galdanor.Appleman
{
    using System.Windows.Forms;

    class ThreadChangingProgressNotify : IProgressNotify
    {
        private Control m_TargetControl;

        private IProgressNotify m_NotifyTarget;

        public ThreadChangingProgressNotify(Control targetControl, IProgressNotify notifyTarget)
        {
            this.m_TargetControl = targetControl;
            this.m_NotifyTarget = notifyTarget;
            if (m_NotifyTarget == null)
            {
                m_NotifyTarget = targetControl as IProgressNotify;
            }
        }

        public void TileFinished(FracTile tile)
        {
            if (m_TargetControl == null || m_NotifyTarget == null) return;
            m_TargetControl.BeginInvoke(new MethodInvoker(
                delegate(){
                    m_NotifyTarget.TileFinished(tile);
                }));
        }
    }
}
