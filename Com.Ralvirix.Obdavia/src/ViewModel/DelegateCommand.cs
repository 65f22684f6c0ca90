/*
 * Wraps an execute delegate and an optional predicate as a WPF ICommand, so view models can bind
 * buttons to methods. CanExecute consults the predicate, and CanExecuteChanged hands subscriptions
 * to CommandManager.RequerySuggested so WPF decides when to re-query. Execute logs which method
 * runs before calling it.
 */
using System;
using System.Windows.Input;
using log4net;
using System.Reflection;


namespace Com.Ralvirix.Obdavia.ViewModel
{
    /// <summary>
    /// 實現ICommand接口
    /// </summary>
    public class DelegateCommand : ICommand
    {
        /// <summary>
        /// ログエリア
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);


        readonly Action<object> _execute;//执行命令的委托

        readonly Predicate<object> _canExecute;//是否能执行该命令的委托

        private DelegateCommand resetToDefaultValueCommand;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="execute">実行したい方法</param>
        public DelegateCommand(Action<object> execute) : this(execute, null) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="execute">実行したい方法</param>
        /// <param name="canExecute">実行するかを判断する方法</param>
        /// <exception cref="System.ArgumentNullException">executeの値がNullの時</exception>
        public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
        {
            if (execute == null) // 引数がなければ
            {
                // A command with no action is rejected here. canExecute may be null, which means
                // the command can always execute.
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            _canExecute = canExecute;
        }


        public DelegateCommand(DelegateCommand resetToDefaultValueCommand)
        {
            this.resetToDefaultValueCommand = resetToDefaultValueCommand;
        }

        /// <summary>
        /// canExecuteの方法を実行し、現在のCommand実行できるかを判断する
        /// </summary>
        /// <param name="parameter">parameter</param>
        /// <returns>コマンドが実行できるかの信号（<see langword="true"/>：実行できる, and <see langword="false"/>：実行できない）</returns>
        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled; otherwise the predicate receives
            // the same parameter the binding passes.
            return _canExecute == null ? true : _canExecute(parameter);
        }

        /// <summary>
        /// 记じ録System.Windows.Input.CommandManager.RequerySuggested事件 
        /// 将Command相关的事件和Command的关联性交给WPF CommandManager管理。 
        /// WPF的 CommandManager 会寻找所有当前页面的command，并通过CanExecute方法管理他们相关的控件的状态。
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Nothing here raises the event itself. WPF raises RequerySuggested on input and
                // focus changes, and bound controls then call CanExecute again.
                CommandManager.RequerySuggested += value;//注册事件，当条件满足时，callback将自动被调用。
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        /// <summary>
        /// Commandトリガーする時、呼んだ方法
        /// </summary>
        /// <param name="parameter">Commandトリガーする時、もってくるパラメータ</param>
        public void Execute(object parameter)
        {
            // The log names the delegate's declaring type and method, for example
            // AccessCodeInputViewModel.ValidateAccessCode, not the command object.
            log.Info(string.Format("execute command [{0}.{1}]",
                                   _execute.Method.DeclaringType.Name,
                                   _execute.Method.Name));
            _execute(parameter);
        }
    }
}
