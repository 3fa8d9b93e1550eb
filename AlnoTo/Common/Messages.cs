/*
 * Keeps a static list of handlers for a message count and passes each fired count to all of them.
 */
using System.Windows.Forms;

namespace AlnoTo.Common
{
    public  class Messages
    {
        public delegate void EventRefreshMessagesDelegate(int iNumberOfMessages);
        public static   EventRefreshMessagesDelegate _rRefrMessage;
        public static  event EventRefreshMessagesDelegate EventRefrMessage
        {
            add
            {
                _rRefrMessage += value;
            }

            remove
            {
                _rRefrMessage -= value;
            }
        }



        public static  void  EventRefreshMessagesFire(int iNumberOfMessages)
        {
                if (_rRefrMessage!=null)
                {
                    // Control.Invoke runs the handlers synchronously on MainControl's thread, so
                    // subscribers that touch forms are called there; with no control set, they run
                    // on the calling thread.
                    if (AutoRefresh.MainControl != null)
                        AutoRefresh.MainControl.Invoke(_rRefrMessage, iNumberOfMessages);
                    else
                        _rRefrMessage(iNumberOfMessages);
                }
        }
        


    }




}
