/*
 * Exposes the signed-in customer's loyalty details to a page: the customer code, current and
 * lifetime points, QR content, three voucher redemption texts and a three-box rank strip. Every
 * property has a private setter that ignores an unchanged value and otherwise calls InvokeUiMethod
 * with the matching Prop key, so the page is notified only on real changes. The constructor calls
 * RefreshCustomerInfo, which reads LogInManager.Customer and then starts InitCustomerLoyaltyRank
 * without waiting for it. That method may fetch the rank list first, so the rank names, images and
 * RanksAreVisible can change after RefreshCustomerInfo has returned.
 */
using System;
using System.Linq;
using MibeNor.Classes.Static;
using MibeNor.Resources;

namespace MibeNor.ViewModels
{
    class LoyaltyPageViewModel : BaseViewModel
    {
        string _customerCode;
        public string CustomerCode
        {
            get => _customerCode;
            private set
            {
                // The comparison is ordinal, so a value that differs only in letter case still
                // counts as a change and notifies the page.
                if (string.Equals(_customerCode, value, StringComparison.Ordinal)) return;
                _customerCode = value;
                InvokeUiMethod(Prop.CustomerCode);
            }
        }

        int _customerPoints;
        public int CustomerPoints
        {
            get => _customerPoints;
            private set
            {
                if (_customerPoints == value) return;
                _customerPoints = value;
                InvokeUiMethod(Prop.CustomerPoints);
            }
        }

        int _customerPointsEver;
        public int CustomerPointsEver
        {
            get => _customerPointsEver;
            private set
            {
                if (_customerPointsEver == value) return;
                _customerPointsEver = value;
                InvokeUiMethod(Prop.CustomerPointsEver);
            }
        }

        string _qrCodeContent;
        public string QrCodeContent
        {
            get => _qrCodeContent;
            private set
            {
                if (string.Equals(_qrCodeContent, value, StringComparison.Ordinal)) return;
                _qrCodeContent = value;
                InvokeUiMethod(Prop.QrCodeContent);
            }
        }

        bool _ranksAreVisible;
        public bool RanksAreVisible
        {
            get => _ranksAreVisible;
            private set
            {
                if (_ranksAreVisible == value) return;
                _ranksAreVisible = value;
                InvokeUiMethod(Prop.RanksAreVisible);
            }
        }

        string _rank1Name;
        public string Rank1Name
        {
            get => _rank1Name;
            private set
            {
                if (string.Equals(_rank1Name, value, StringComparison.Ordinal)) return;
                _rank1Name = value;
                InvokeUiMethod(Prop.Rank1Name);
            }
        }

        string _rank2Name;
        public string Rank2Name
        {
            get => _rank2Name;
            private set
            {
                if (string.Equals(_rank2Name, value, StringComparison.Ordinal)) return;
                _rank2Name = value;
                InvokeUiMethod(Prop.Rank2Name);
            }
        }

        string _rank3Name;
        public string Rank3Name
        {
            get => _rank3Name;
            private set
            {
                if (string.Equals(_rank3Name, value, StringComparison.Ordinal)) return;
                _rank3Name = value;
                InvokeUiMethod(Prop.Rank3Name);
            }
        }

        string _rank1Image;
        public string Rank1Image
        {
            get => _rank1Image;
            private set
            {
                if (string.Equals(_rank1Image, value, StringComparison.Ordinal)) return;
                _rank1Image = value;
                InvokeUiMethod(Prop.Rank1Image);
            }
        }

        string _rank2Image;
        public string Rank2Image
        {
            get => _rank2Image;
            private set
            {
                if (string.Equals(_rank2Image, value, StringComparison.Ordinal)) return;
                _rank2Image = value;
                InvokeUiMethod(Prop.Rank2Image);
            }
        }

        string _rank3Image;
        public string Rank3Image
        {
            get => _rank3Image;
            private set
            {
                if (string.Equals(_rank3Image, value, StringComparison.Ordinal)) return;
                _rank3Image = value;
                InvokeUiMethod(Prop.Rank3Image);
            }
        }

        string _redeemVoucher1;
        public string RedeemVoucher1
        {
            get => _redeemVoucher1;
            private set
            {
                if (string.Equals(_redeemVoucher1, value, StringComparison.Ordinal)) return;
                _redeemVoucher1 = value;
                InvokeUiMethod(Prop.RedeemVoucher1);
            }
        }

        string _redeemVoucher2;
        public string RedeemVoucher2
        {
            get => _redeemVoucher2;
            private set
            {
                if (string.Equals(_redeemVoucher2, value, StringComparison.Ordinal)) return;
                _redeemVoucher2 = value;
                InvokeUiMethod(Prop.RedeemVoucher2);
            }
        }

        string _redeemVoucher3;
        public string RedeemVoucher3
        {
            get => _redeemVoucher3;
            private set
            {
                if (string.Equals(_redeemVoucher3, value, StringComparison.Ordinal)) return;
                _redeemVoucher3 = value;
                InvokeUiMethod(Prop.RedeemVoucher3);
            }
        }

        public LoyaltyPageViewModel() : base(AppStrings.Loyalty)
        {
            RefreshCustomerInfo();
        }

        /// <summary>
        /// Can be called again after the customer record changes. Each property notifies only if
        /// its new value differs, and the rank pass is started again on every call.
        /// </summary>
        public void RefreshCustomerInfo()
        {
            CustomerCode = LogInManager.Customer.CustomerCode365;
            CustomerPoints = (int)LogInManager.Customer.PointsBalance;
            CustomerPointsEver = (int)LogInManager.Customer.PointsEverBalance;
            // The QR code encodes the same customer code that is shown as text.
            QrCodeContent = LogInManager.Customer.CustomerCode365;
            // Fills the shared instruction template with the voucher's points cost, the currency
            // indicator and the voucher's value, in that order as format arguments 0, 1 and 2.
            RedeemVoucher1 = string.Format(AppStrings.RedeemPointsInstructionsWithBinding, Constants.Voucher1Points, Constants.CurencyIndicator, Constants.Voucher1Value);
            RedeemVoucher2 = string.Format(AppStrings.RedeemPointsInstructionsWithBinding, Constants.Voucher2Points, Constants.CurencyIndicator, Constants.Voucher2Value);
            RedeemVoucher3 = string.Format(AppStrings.RedeemPointsInstructionsWithBinding, Constants.Voucher3Points, Constants.CurencyIndicator, Constants.Voucher3Value);
            // Not awaited: InitCustomerLoyaltyRank is async void, so this method returns before
            // any rank fetch completes, and an exception thrown there cannot be caught here.
            InitCustomerLoyaltyRank();
        }

        async void InitCustomerLoyaltyRank()
        {
            // The rank list is fetched only when LogInManager holds none yet; a list that is
            // already held is reused.
            if (LogInManager.AllLoyaltyMembers == null || LogInManager.AllLoyaltyMembers.Length < 1)
            {
                var result = await LogInManager.TryGetAllLoyaltyMemberTypes();
                if (result != Enums.LogInManagerResponse.Success)
                {
                    // After a failed fetch the strip is hidden, and names or images from an
                    // earlier pass stay as they were.
                    RanksAreVisible = false;
                    return;
                }
            }

            // Sorting by PointsFrom puts the lowest rank at index 0. Only indexes 0 to 2 have
            // boxes, so a fourth or later rank is still tested and can set rankWasSet, but it is
            // not displayed.
            var ranks = LogInManager.AllLoyaltyMembers.OrderBy(c => c.PointsFrom).ToArray();
            var rankWasSet = false;
            for (var i = 0; i < ranks.Length; i++)
            {
                var rank = ranks[i];
                // Both bounds are inclusive. Example with ranks 0–99, 100–499 and 500–999: a
                // lifetime total of 499 fills only box 2, and 500 fills only box 3. Overlapping
                // ranges would fill more than one box.
                var userCanBeInRank = CustomerPointsEver >= rank.PointsFrom && CustomerPointsEver <= rank.PointsTo;
                if (userCanBeInRank) rankWasSet = true;

                switch (i)
                {
                    case 0:
                        Rank1Name = rank.LoyaltyMemberTypeName;
                        Rank1Image = userCanBeInRank ? Constants.ImageBoxFill : Constants.ImageBoxEmpty;
                        break;

                    case 1:
                        // The second and third names are padded with four leading spaces; the
                        // first name is not.
                        Rank2Name = "    " + rank.LoyaltyMemberTypeName;
                        Rank2Image = userCanBeInRank ? Constants.ImageBoxFill : Constants.ImageBoxEmpty;
                        break;

                    case 2:
                        Rank3Name = "    " + rank.LoyaltyMemberTypeName;
                        Rank3Image = userCanBeInRank ? Constants.ImageBoxFill : Constants.ImageBoxEmpty;
                        break;
                }
            }

            // When no range matched, a total below the lowest rank fills box 1 and a total above
            // the third rank fills box 3. A total falling in a gap between ranges fills nothing.
            if (!rankWasSet && ranks.Length > 0)
            {
                // Example: if the lowest rank starts at 100, a total of 40 fills box 1; if the
                // third rank ends at 999, a total of 1500 fills box 3. With fewer than three
                // ranks, a total above all of them fills no box.
                if (CustomerPointsEver < ranks[0].PointsFrom)
                    Rank1Image = Constants.ImageBoxFill;
                else if (ranks.Length > 2 && CustomerPointsEver > ranks[2].PointsTo)
                    Rank3Image = Constants.ImageBoxFill;
            }

            // Also reached when the rank list is empty, which shows the strip with nothing set by
            // this pass.
            RanksAreVisible = true;
        }
    }
}
