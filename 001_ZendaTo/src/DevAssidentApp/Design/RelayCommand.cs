/*
 * Wraps a delegate as a WPF command whose Execute ignores its parameter and passes the object
 * given at construction; CanExecute always returns true.
 */
using System;
using System.Windows.Input;

namespace DevAssidentApp.Design
{
  class RelayCommand : ICommand
  {
    public delegate void Say(object obj);

    Say handler;
    object control;

    public RelayCommand(Say say, object obj)
    {
      handler = say;
      control = obj;
    }



    public event EventHandler CanExecuteChanged ;

    public bool CanExecute(object parameter)
    {
      return true;
    }
    public void Execute(object parameter)
    {
      handler(control);
    }


    /// <summary>
    /// Handlers added here join the constructor's delegate and also run on Execute.
    /// </summary>
    public event Say ClickA
    {
      add { handler += value; }
      remove { handler -= value; }
    }
  }
}
