// Replacement for STAInvoker of the maker's automation helper library (torneTec.Common.Automation),
// which cannot be had. It marshals calls to the thread that created it through that thread's
// Windows Forms message loop, as Control.Invoke does.
using System;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace torneTec.Common.Automation
{
    /// <summary>
    /// Runs delegates on the thread that created the invoker.
    /// </summary>
    public class STAInvoker
    {
        /// <summary>Call without argument that returns a result.</summary>
        public delegate TResult STACallWrapper<TResult>();

        /// <summary>Call with one argument that returns a result.</summary>
        public delegate TResult STACallWrapper<TResult, TArg>(TArg Arg);

        /// <summary>Call without argument and result.</summary>
        public delegate void STACallWrapperVoid();

        /// <summary>Call with one argument and no result.</summary>
        public delegate void STACallWrapperVoid<TArg>(TArg Arg);

        /// <summary>
        /// Control whose handle belongs to the creating thread
        /// </summary>
        private readonly Control m_Control = new Control();

        /// <summary>
        /// Creates the invoker for the current thread.
        /// </summary>
        public STAInvoker()
        {
            IntPtr handle = m_Control.Handle;
        }

        /// <summary>
        /// True when the caller is not on the thread that created the invoker.
        /// </summary>
        public bool InvokeRequired
        {
            get
            {
                return m_Control.InvokeRequired;
            }
        }

        /// <summary>
        /// Runs Function on the creating thread and returns its result.
        /// </summary>
        public TResult Call<TResult>(STACallWrapper<TResult> Function)
        {
            TResult result = default(TResult);
            Run(() => result = Function());
            return result;
        }

        /// <summary>
        /// Runs Function with Arg on the creating thread and returns its result.
        /// </summary>
        public TResult Call<TResult, TArg>(STACallWrapper<TResult, TArg> Function, TArg Arg)
        {
            TResult result = default(TResult);
            Run(() => result = Function(Arg));
            return result;
        }

        /// <summary>
        /// Runs Function on the creating thread.
        /// </summary>
        public void Call(STACallWrapperVoid Function)
        {
            Run(() => Function());
        }

        /// <summary>
        /// Runs Function with Arg on the creating thread.
        /// </summary>
        public void Call<TArg>(STACallWrapperVoid<TArg> Function, TArg Arg)
        {
            Run(() => Function(Arg));
        }

        /// <summary>
        /// Blocks until Action has run on the creating thread and rethrows its exception unchanged.
        /// </summary>
        private void Run(Action Action)
        {
            ExceptionDispatchInfo failure = null;
            m_Control.Invoke((MethodInvoker)delegate
            {
                try
                {
                    Action();
                }
                catch (Exception exception)
                {
                    failure = ExceptionDispatchInfo.Capture(exception);
                }
            });
            if (failure != null)
            {
                failure.Throw();
            }
        }
    }
}
