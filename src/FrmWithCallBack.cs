using System.Collections.Generic;
using System.Threading;
using Sunny.UI;

namespace Obsalin
{
    /// <summary>
    /// A window that the browser calls back when a page has loaded.
    /// </summary>
    public abstract class FrmWithCallBack : UIForm
    {
        /// <summary>The cancellation of the requests under way.</summary>
        public List<CancellationTokenSource> m_Cts = new List<CancellationTokenSource>();

        /// <summary>Called when a page has loaded.</summary>
        public abstract void CallBack();
    }
}
