/*
 * Holds one Action that can be replaced and run on demand. Assigning through FuncExec stores the
 * action and runs it at once. When Verbose is set, every assignment logs the method name of the
 * new delegate, or "(null)".
 */
namespace DRAROTEC
{
    using System;

    public class SysProcedure
    {
        Action				m_Func;
        public Action	           Func { get { return m_Func; } set { VerbosePrint(value); m_Func = value; } }
        public Action	       FuncExec { set { VerbosePrint(value); m_Func = value; Execute(); } }

        bool				   m_Verbose;
        public bool			     Verbose { get { return m_Verbose; } set { m_Verbose = value; } }

        public SysProcedure()
        {
            m_Func = null;
			return;
        }
        public SysProcedure(Action f)
        {
            m_Func = f;
        }
        ~SysProcedure()
        {
            m_Func = null;
        }
        public void Execute()
        {
            // Execute does nothing when no action is set.
            if (m_Func != null)
            {
                m_Func();
            }
        }
        private void VerbosePrint( Delegate func )
        {
            if (Verbose)
            {
                AppDebug.Log("SysProcedure Set to Function \"" + ((func != null) ? func.Method.Name : "(null)") + "\"");
            }
        }
    }
}
