// Stands in for the suite's Monitors library: the events through which the services tell every open
// form that a record has changed.
using System;
using System.Windows.Forms;
using Monitors.Events;
using Monitors.Handlers;

namespace Monitors.Events
{
    public class DataChangedEvent
    {
        public DataChangedEvent(object entity)
        {
            Entity = entity;
        }

        public object Entity { get; private set; }
    }
}

namespace Monitors.Handlers
{
    public delegate void ChangeEntityEventHandler(DataChangedEvent e);
}

namespace Monitors
{
    public static class Monitor
    {
        public static event ChangeEntityEventHandler OnInsertExpenseLabo;
        public static event ChangeEntityEventHandler OnUpdateExpenseLabo;
        public static event ChangeEntityEventHandler OnDeleteExpenseLabo;

        public static void InsertExpenseLabo(object entity)
        {
            OnInsertExpenseLabo -= Raise(OnInsertExpenseLabo, entity);
        }

        public static void UpdateExpenseLabo(object entity)
        {
            OnUpdateExpenseLabo -= Raise(OnUpdateExpenseLabo, entity);
        }

        public static void DeleteExpenseLabo(object entity)
        {
            OnDeleteExpenseLabo -= Raise(OnDeleteExpenseLabo, entity);
        }

        /// <summary>Calls each handler whose form is still open and returns those of closed forms, to be dropped.</summary>
        private static ChangeEntityEventHandler Raise(ChangeEntityEventHandler handlers, object entity)
        {
            ChangeEntityEventHandler gone = null;
            if (handlers == null) return null;
            foreach (ChangeEntityEventHandler handler in handlers.GetInvocationList())
            {
                Control form = handler.Target as Control;
                if (form != null && form.IsDisposed)
                    gone += handler;
                else
                    handler(new DataChangedEvent(entity));
            }
            return gone;
        }
    }
}
