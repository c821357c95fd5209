/*
 * Prism dialog view model for the notification dialog. Title and Message are bound to the view,
 * and CloseDialogCommand ends the dialog by raising RequestClose. On opening, it can make the
 * dialog's window the application's main window.
 */
using System;
using Prism.Services.Dialogs;
using System.Windows;
using Prism.Mvvm;
using Prism.Commands;

namespace Daltevia.ViewModels
{
    public class NotificationDialogViewModel : BindableBase, IDialogAware
    {
        public DelegateCommand<string> CloseDialogCommand { get; }

        public NotificationDialogViewModel()
        {
            CloseDialogCommand = new DelegateCommand<string>(CloseDialog);
        }

        string _message = default!;

        public string Message
        {
            get { return _message; }
            set { SetProperty(ref _message, value); }
        }

        string _title = default!;

        public string Title
        {
            get { return _title; }
            set { SetProperty(ref _title, value); }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="parameter"></param>
        protected virtual void CloseDialog(string parameter)
        {
            // Null, empty or whitespace text closes the dialog with a result holding only a
            // ButtonResult. Any other text, for example "A1", is returned in the result's
            // parameters under "ProvinceCode".
            if (string.IsNullOrWhiteSpace(parameter))
            {
                ButtonResult result = ButtonResult.None;

                if (parameter?.ToLower() == "true")
                    result = ButtonResult.OK;
                else if (parameter?.ToLower() == "false")
                    result = ButtonResult.Cancel;

                RaiseRequestClose(new DialogResult(result));
            }
            else
            {
                var tempres = new DialogResult();
                tempres.Parameters.Add("ProvinceCode", parameter);
                RaiseRequestClose(tempres);
            }
        }
        /// <summary>
        /// Prism subscribes to this event while the dialog is shown. RaiseRequestClose does nothing
        /// when no one listens.
        /// </summary>
        public event Action<IDialogResult>? RequestClose;

        public virtual void RaiseRequestClose(IDialogResult dialogResult)
        {
            //防止 RequestClose 10017 引发的报错
            RequestClose?.Invoke(dialogResult);
        }

        /// <summary>
        /// Always true, so the dialog never refuses to close.
        /// </summary>
        public virtual bool CanCloseDialog()
        {
            return true;
        }

        public virtual void OnDialogClosed()
        {
        }

        /// <summary>
        /// Acts only when no main window is set. It then takes the first open window whose
        /// DataContext equals this view model.
        /// </summary>
        public virtual void OnDialogOpened(IDialogParameters parameters)
        {
            //判断MainWindow是否为空
            if (Application.Current.MainWindow != null)
            {
                return;
            }

            //通过匹配的方式，找到需要当前显示窗口，并且分配给 Application.Current.MainWindow
            foreach (Window window in Application.Current.Windows)
            {
                if (window.DataContext == null)
                {
                    continue;
                }

                //判断Id是否相等
                if (window.DataContext.Equals(this))
                {
                    Application.Current.MainWindow = window;
                    break;
                }
            }
        }
    }
}
