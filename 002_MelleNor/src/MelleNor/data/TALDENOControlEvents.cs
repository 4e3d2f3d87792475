/*
 * Event argument that carries one integer action code, which the Action property can read and
 * replace after construction.
 */
using System;

namespace MelleNor.data
{
    public class TALDENOControlEvent:EventArgs
    {
        
        int action;
        public TALDENOControlEvent(int action)
        {
            this.action = action;
        }
        public int Action
        {
            get { return action; }
            set { action = value; }
        }
    }
}
