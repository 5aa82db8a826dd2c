/*
 * View model for a modal dialog showing a caption and text. Its OK and Cancel commands store a
 * MessageBoxResult and then raise RequestClose so the view can close itself. Result is set before
 * the event fires, so a handler can read it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using IXVEVO.BRIBERIX.V4.Common.Application.Framework;
using IXVEVO.BRIBERIX.V4.Common.Services.Utils;

// ReSharper disable once CheckNamespace
namespace IXVEVO.BRIBERIX.V4.UI.Desktop.ViewModel
{
	public class ConstraintDialogViewModel : ViewModelBase
	{
		private ICommand _mOkCommand;
		private ICommand _mCancelCommand;
		private bool _mIsCancelSupported;
		private ConstraintDialogCategory _mDialogType;

		public event EventHandler RequestClose;

		public string Caption { get; set; }

		public string Content { get; set; }

		public MessageBoxResult Result { get; set; }

		public ICommand OkCommand
		{
			// The command is built on first access and cached, so every binding shares one
			// instance.
			get { return _mOkCommand ?? (_mOkCommand = new DelegateCommand(OnOkButtonClicked)); }
		}

		public ICommand CancelCommand
		{
			get { return _mCancelCommand ?? (_mCancelCommand = new DelegateCommand(OnCancelButtonClicked)); }
		}

		public bool IsCancelSupported
		{
			get { return _mIsCancelSupported; }
			set { _mIsCancelSupported = value; }
		}

		public ConstraintDialogCategory DialogType
		{
			get { return _mDialogType; }
			set { _mDialogType = value; }
		}

		private void OnCancelButtonClicked(object obj)
		{
			Result = MessageBoxResult.Cancel;

			NotifyCloseWindow();
		}

		private void OnOkButtonClicked(object obj)
		{
			// The result must be stored before the close request, because handlers may read it
			// while closing.
			Result = MessageBoxResult.OK;

			NotifyCloseWindow();
		}

		private void NotifyCloseWindow()
		{
			// No handler means no view is listening, and the call is skipped.
			if (RequestClose != null)
			{
				// Sender and args are passed as null, so handlers cannot rely on them.
				RequestClose(null, null);
			}
		}
	}
}
