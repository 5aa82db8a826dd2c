/*
 * Keeps one shared list of MfuViewModelAdapter instances and pushes a new option list to each of
 * them. Callers reach the single object through Instance, register adapters with
 * AddNewMfuListToObserve, and later call Update. Update hands the same list to every registered
 * adapter's RepopulateMfuAdapterLists, in registration order.
 */
using System.Collections.Generic;
using IXVEVO.BRIBERIX.V4.Common.Application.Model;
using IXVEVO.BRIBERIX.V4.Common.Application.Mfu;

namespace IXVEVO.BRIBERIX.V4.Common.Application.Framework
{
    public class ObserverMfuListAdapterViewModel
    {
            /// <summary>
            /// Created on the first read of Instance and returned on every later read.
            /// </summary>
            private static ObserverMfuListAdapterViewModel instance;
            private List<MfuViewModelAdapter> m_listMfuAdapter;

            ObserverMfuListAdapterViewModel()
            {

            }

            public static ObserverMfuListAdapterViewModel Instance
            {
                get
                {
                    if (instance == null)
                    {
                        instance = new ObserverMfuListAdapterViewModel();
                    }

                    return instance;
                }
            }

            public void AddNewMfuListToObserve(MfuViewModelAdapter mfuAdapter)
            {

                // The list is only created here, so Update needs at least one earlier
                // registration. Registering the same adapter twice makes Update repopulate it
                // twice.
                if(m_listMfuAdapter == null)
                {
                    m_listMfuAdapter = new List<MfuViewModelAdapter>();
                }
                this.m_listMfuAdapter.Add(mfuAdapter);
            }

            public void Update(IList<IFeatureListOption> newHelperOptionList)
            {
                foreach (var mfuViewModelAdapter in this.m_listMfuAdapter)
                {
                    mfuViewModelAdapter.RepopulateMfuAdapterLists(newHelperOptionList);                   
                }

            }
    }
}
