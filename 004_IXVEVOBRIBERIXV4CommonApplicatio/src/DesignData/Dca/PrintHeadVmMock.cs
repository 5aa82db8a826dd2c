/*
 * Gives a print-head view model with settable identity strings, a colour collection created on
 * first read, and an alert flag that is always off. It implements the interface directly rather
 * than through ViewModelBase.
 */
using IXVEVO.BRIBERIX.V4.Common.Application.ViewModel.Dca;
using System.Collections.ObjectModel;
using IXVEVO.BRIBERIX.V4.Common.Services.Bidi.DataModel;

namespace IXVEVO.BRIBERIX.V4.Common.Application.DesignData.Dca
{
    public class PrintHeadVmMock : IPrintHeadViewModel
    {
        private ObservableCollection<IColorInfo> m_colorList;
        public string Number
        {
            get;
            set;
        }

        public string ProductNumber
        {
            get;
            set;
        }

        public string SerialNumber
        {
            get;
            set;
        }

        public ObservableCollection<IColorInfo> ColorsList
        {
            get
            {
                // The collection is created lazily and the same instance is reused, so colours
                // added after binding still reach the view.
                return m_colorList ?? (m_colorList = new ObservableCollection<IColorInfo>());
            }
        }

        public bool IsAlertVisible
        {
            get
            {
                // This is a fixed false with no setter, so this object can never show an alert.
                return false;
            }
        }
    }
}
