/*
 * Passes a URL and a WebBrowser to registered handlers from a background thread. LoadUrl queues
 * the handler chain with BeginInvoke and returns right away.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using QuaveDex.Entity;

namespace QuaveDex.Business
{
    public class LoadUrlThread
    {
        private Action<string, WebBrowser> OnLoadUrlEvent;

        //外部类事件注册
        public event Action<string,WebBrowser> OnLoadUrl
        { 
            // Each handler is stored through its Invoke method, wrapped in a new delegate.
            add{OnLoadUrlEvent += value.Invoke;}
            remove{OnLoadUrlEvent -= value.Invoke;}
        }

        private Thread loadUrlThread;

        public void Start(LoadUrlThreadPara para)
        {
            loadUrlThread = new Thread(new ParameterizedThreadStart(LoadUrl));
            loadUrlThread.Name = "LoadUrlThread";
            loadUrlThread.IsBackground = true;
            loadUrlThread.Start(para);
        }        

        public void LoadUrl(Object obj)
        {
            LoadUrlThreadPara para = (LoadUrlThreadPara)obj;
            // BeginInvoke runs the handlers on a thread-pool thread, so this thread ends as soon
            // as the call is queued.
            OnLoadUrlEvent.BeginInvoke(para.Url, para.WebBrowser,null,null);
        }
    }
}
