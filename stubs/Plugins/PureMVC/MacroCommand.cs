// Stand-in for the PureMVC framework (standard C# port): PureMVC.Patterns.MacroCommand, which runs
// its sub-commands in the order they were added. Execute is virtual here, as the scripts override it.
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class MacroCommand : Notifier, ICommand
    {
        private readonly IList<Type> m_subCommands;

        public MacroCommand()
        {
            m_subCommands = new List<Type>();
            InitializeMacroCommand();
        }

        protected virtual void InitializeMacroCommand()
        {
        }

        protected void AddSubCommand(Type commandType)
        {
            m_subCommands.Add(commandType);
        }

        public virtual void Execute(INotification notification)
        {
            while (m_subCommands.Count > 0)
            {
                Type commandType = m_subCommands[0];
                ICommand command = (ICommand)Activator.CreateInstance(commandType);
                command.Execute(notification);
                m_subCommands.RemoveAt(0);
            }
        }
    }
}
