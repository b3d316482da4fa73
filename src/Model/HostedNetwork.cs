/*
 * Holds the settings and live state of a hosted wireless network as a bindable model. Each
 * settable property stores into a nullable backing field and raises change notification through
 * ModelBase only when the new value differs. The state, PHY type, authentication and cipher values
 * each have a companion String property that turns the nullable value into a display label via
 * ToLabel with a per-type resource class, so their setters also notify that companion. SSID and
 * PassPhrase carry DataAnnotations rules and input attributes, with error texts and field labels
 * taken from resource classes.
 */
namespace WirelessAccessPoint.Model
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq.Expressions;
    using System.Windows;
    using WirelessAccessPoint.Core;
    using WirelessAccessPoint.DataAnnotations;
    using WirelessAccessPoint.InteropServices;

    /// <summary>
    /// hosted network model
    /// </summary>
    public class HostedNetwork : ModelBase
    {
        #region Private

        /// <summary>
        /// Null means no value, and it compares unequal to every real state, so the first
        /// assignment of any state always notifies; the other nullable fields below behave the same
        /// way.
        /// </summary>
        private WLAN_HOSTED_NETWORK_STATE? hostedNetworkState;

        private Guid? deviceID;

        private string bssid;

        private uint? channelFrequency;

        private DOT11_PHY_TYPE? phyType;

        private string ssid;

        private uint? maxNumberOfPeers;

        private string passPhrase;

        private DOT11_AUTH_ALGORITHM? authAlgorithm;

        private DOT11_CIPHER_ALGORITHM? cipherAlgorithm;
        #endregion


        #region Public Properties

        public WLAN_HOSTED_NETWORK_STATE? HostedNetworkState
        {
            get { return this.hostedNetworkState; }
            set
            {
                // This is a lifted comparison on the nullable enum: null to null counts as equal
                // and raises nothing, while null to any state counts as a change.
                if (value != this.hostedNetworkState)
                {
                    this.hostedNetworkState = value;
                    this.OnPropertyChanged(() => this.HostedNetworkState);
                    // The label property has no setter of its own, so it is announced here;
                    // without this line a bound label would keep showing the previous state.
                    this.OnPropertyChanged(() => this.HostedNetworkStateString);
                }
            }
        }

        
        public Guid? DeviceID
        {
            get { return this.deviceID; }
            set
            {
                if (value != this.deviceID)
                {
                    this.deviceID = value;
                    this.OnPropertyChanged(() => this.DeviceID);
                }
            }
        }

        
        public string BSSID
        {
            get { return this.bssid; }
            set
            {
                if (value != this.bssid)
                {
                    this.bssid = value;
                    this.OnPropertyChanged(() => this.BSSID);
                }
            }
        }

        
        public uint? ChannelFrequency
        {
            get { return this.channelFrequency; }
            set
            {
                // For example, going from null to 0 notifies, because null differs from 0, while
                // setting 5 when the value is already 5 raises nothing.
                if (value != this.channelFrequency)
                {
                    this.channelFrequency = value;
                    this.OnPropertyChanged(() => this.ChannelFrequency);
                }
            }
        }

        public DOT11_PHY_TYPE? PhyType
        {
            get { return this.phyType; }
            set
            {
                if (value != this.phyType)
                {
                    this.phyType = value;
                    this.OnPropertyChanged(() => this.PhyType);
                    // PhyTypeString reads PhyType, so it must be announced whenever PhyType
                    // changes, just as AuthAlgorithmString and CipherAlgorithmString are below.
                    this.OnPropertyChanged(() => this.PhyTypeString);
                }
            }
        }

        
        /// <summary>
        /// The rules allow 1 to 32 characters, each within 0x21 to 0x7F, so a space fails. Required
        /// also rejects null and empty strings. Error texts come from MessageResource by property
        /// name. InputConverter names the VbStrConv.Narrow conversion of full-width to half-width
        /// characters, and RegexInputTextFilter repeats the same character range; how both are
        /// applied is decided in their attribute classes.
        /// </summary>
        [StringLength(32, MinimumLength = 1, ErrorMessageResourceType = typeof(WirelessAccessPoint.Resources.MessageResource), ErrorMessageResourceName = "StringLengthMessage")]
        [RegularExpression(@"^[\x21-\x7f]+$", ErrorMessageResourceType = typeof(WirelessAccessPoint.Resources.MessageResource), ErrorMessageResourceName = "ASCIIWithoutSPRegexMessage")]
        [Required(ErrorMessageResourceType = typeof(WirelessAccessPoint.Resources.MessageResource), ErrorMessageResourceName = "RequiredMessage")]
        [InputConverter(Microsoft.VisualBasic.VbStrConv.Narrow)]
        [Display(Name = "SSIDLabel", ResourceType = typeof(WirelessAccessPoint.Resources.LabelResource))]
        [RegexInputTextFilter("^[\x21-\x7f]+$")]
        public string SSID
        {
            get { return this.ssid; }
            set
            {
                // String inequality compares text, not references, so assigning an equal string
                // raises no notification.
                if (value != this.ssid)
                {
                    this.ssid = value;                    
                    this.OnPropertyChanged(() => this.SSID);                    
                }
            }
        }

        public uint? MaxNumberOfPeers
        {
            get { return this.maxNumberOfPeers; }
            set
            {
                if (value != this.maxNumberOfPeers)
                {
                    this.maxNumberOfPeers = value;                    
                    this.OnPropertyChanged(() => this.MaxNumberOfPeers);                    
                }
            }
        }

        
        /// <summary>
        /// These are the same rules as SSID except for the length of 8 to 64 characters; for
        /// example, a 7-character passphrase fails StringLength even though every character is in
        /// the allowed range.
        /// </summary>
        [StringLength(64, MinimumLength = 8, ErrorMessageResourceType = typeof(WirelessAccessPoint.Resources.MessageResource), ErrorMessageResourceName = "StringLengthMessage")]
        [Required(ErrorMessageResourceType = typeof(WirelessAccessPoint.Resources.MessageResource), ErrorMessageResourceName = "RequiredMessage")]
        [RegularExpression(@"^[\x21-\x7f]+$", ErrorMessageResourceType = typeof(WirelessAccessPoint.Resources.MessageResource), ErrorMessageResourceName = "ASCIIWithoutSPRegexMessage")]
        [InputConverter(Microsoft.VisualBasic.VbStrConv.Narrow)]
        [RegexInputTextFilter("^[\x21-\x7f]+$")]
        [Display(Name = "PassPhraseLabel", ResourceType = typeof(WirelessAccessPoint.Resources.LabelResource))]
        public string PassPhrase
        {
            get { return this.passPhrase; }
            set
            {
                if (value != this.passPhrase)
                {
                    this.passPhrase = value;                    
                    this.OnPropertyChanged(() => this.PassPhrase);                    
                }
            }
        }

        public DOT11_AUTH_ALGORITHM? AuthAlgorithm
        {
            get { return this.authAlgorithm; }
            set
            {
                if (value != this.authAlgorithm)
                {
                    this.authAlgorithm = value;
                    this.OnPropertyChanged(() => this.AuthAlgorithm);
                    this.OnPropertyChanged(() => this.AuthAlgorithmString);
                }
            }
        }

        public DOT11_CIPHER_ALGORITHM? CipherAlgorithm
        {
            get { return this.cipherAlgorithm; }
            set
            {
                if (value != this.cipherAlgorithm)
                {
                    this.cipherAlgorithm = value;
                    this.OnPropertyChanged(() => this.CipherAlgorithm);
                    this.OnPropertyChanged(() => this.CipherAlgorithmString);
                }
            }
        }
        #endregion

        #region Public readonly Properties

        public string HostedNetworkStateString
        {
            // The label is computed on every read from the current state, and ToLabel receives the
            // nullable value, so the null case is decided there.
            get { return this.HostedNetworkState.ToLabel<Resources.WlanHostedNetworkStateResource>(); }
        }

        public string PhyTypeString
        {
            get { return this.PhyType.ToLabel<Resources.Dot11PhyTypeResource>(); }
        }

        public string AuthAlgorithmString
        {
            get { return this.AuthAlgorithm.ToLabel<Resources.Dot11AuthAlgorithmResource>(); }
        }

        public string CipherAlgorithmString
        {
            get { return this.CipherAlgorithm.ToLabel<Resources.Dot11CipherAlgorithmResource>(); }
        }
        #endregion
    }
}
