using System;
using IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.FeatureVM;
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Driver.OptionVM;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Driver
{
    public class IsSelectedOptionVmMock : OptionVmMock, IIsSelectedOptionViewModel
    {
        public event EventHandler<Framework.SelectedOptionEventArgs> NotifySelected
        {
            // The empty accessors discard every handler, so nothing subscribed here is ever
            // called.
            add { }
            remove { }
        }

        public bool IsSelected { get; set; }
    }
}
