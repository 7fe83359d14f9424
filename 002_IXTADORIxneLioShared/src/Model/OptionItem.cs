/*
 * Pairs a Literal description with the command it triggers; both are set once in the constructor.
 */
using System;
using System.Windows.Input;

namespace IXTADOR.IxneLio.Shared.Model
{
    public class OptionItem
    {
        public Literal Description
        {
            get;
            private set;
        }

        public ICommand Action
        {
            get;
            private set;
        }

        public OptionItem(Literal description, ICommand action)
        {
            this.Description = description;
            this.Action = action;
        }
    }
}
