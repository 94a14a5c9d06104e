/*
 * Bottom-sheet dialog that only inflates a fixed layout. It holds no state and no event handling.
 */
using Android.Graphics;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

namespace QuavaRexDroid
{
    public class FragBottomSheet : BottomSheetDialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.FragBottomSheet, container, false);
        }
    }
}
