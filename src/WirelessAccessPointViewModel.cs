/*
 * Backs the hosted-network window: it holds the hosted network being edited, the lists of peers
 * and sharing connections, and the currently active network and sharing pair. The constructor and
 * the Update command refresh all of this on a background task through HostedNetworkService and
 * NetSharingService. The Start/Stop command either tears down sharing and then the hosted network,
 * or brings up the hosted network and then shares a chosen public connection with it. Each service
 * result is written back through DispatcherInvoke, so property setters and their change
 * notifications run on the UI thread. IsActiveHostedNetworkAndNetSharing, derived from the three
 * Active properties, decides which way Start/Stop goes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using WirelessAccessPoint.Core;
using WirelessAccessPoint.InteropServices;
using WirelessAccessPoint.Model;
using WirelessAccessPoint.Resources;
using WirelessAccessPoint.Services;

namespace WirelessAccessPoint
{
    public class WirelessAccessPointViewModel : ViewModelBase
    {
        #region Private Fields
        private ObservableCollection<HostedNetworkPeer> hostedNetworkPeers;
        private ObservableCollection<NetSharing> netSharings;
        private HostedNetwork selectedHostedNetwork;
        private NetSharing selectedPublicNetSharing;
        /// <summary>
        /// The three Active fields hold what the services report as currently running, whereas the
        /// Selected fields hold what the user is editing or has picked; Start/Stop reads both.
        /// </summary>
        private HostedNetwork activeHostedNetwork;
        private NetSharing activePublicNetSharing;
        private NetSharing activePrivateNetSharing;
        private string message;
        #endregion
        #region Commands
        private RelayCommand startOrStopCommand;
        private RelayCommand updateCommand;
        #endregion
        #region Constructors

        public WirelessAccessPointViewModel()
        {
            // Starts the first refresh at construction; it runs as a background task, so the
            // properties may still be empty when the constructor returns and fill in as the
            // dispatcher applies results.
            Update();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Drops the references to collections and models so they no longer stay reachable through
        /// this view model; no notifications are raised for the cleared values.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            this.hostedNetworkPeers = null;
            this.netSharings = null;
            this.selectedHostedNetwork = null;
            this.selectedPublicNetSharing = null;
            this.activeHostedNetwork = null;
            this.activePublicNetSharing = null;
            this.activePrivateNetSharing = null;
        }

        #endregion
        #region Public Properties

        public ObservableCollection<HostedNetworkPeer> HostedNetworkPeers
        {
            get
            {
                return this.hostedNetworkPeers;
            }
            set
            {
                // Setters compare references, so assigning the same collection raises nothing,
                // while a new collection from a refresh always raises, even when its content is
                // equal.
                if (value != this.hostedNetworkPeers)
                {
                    this.hostedNetworkPeers = value;
                    this.OnPropertyChanged(() => this.HostedNetworkPeers);
                }
            }
        }

        public ObservableCollection<NetSharing> NetSharings
        {
            get
            {
                return this.netSharings;
            }
            set
            {
                if (value != this.netSharings)
                {
                    this.netSharings = value;
                    this.OnPropertyChanged(() => this.NetSharings);
                }
            }
        }

        public HostedNetwork SelectedHostedNetwork
        {
            get
            {
                // Never returns null: a missing value is replaced with a new default HostedNetwork
                // and a change is raised from inside the getter, so bindings and the services
                // always receive an object to edit.
                if (this.selectedHostedNetwork == null)
                {
                    this.selectedHostedNetwork = new HostedNetwork();
                    this.OnPropertyChanged(() => this.SelectedHostedNetwork);
                }

                return this.selectedHostedNetwork;
            }
            set
            {
                if (value != this.selectedHostedNetwork)
                {
                    this.selectedHostedNetwork = value;
                    this.OnPropertyChanged(() => this.SelectedHostedNetwork);
                }
            }
        }

        /// <summary>
        /// Required makes ModelBase.Error report the resource message while no public connection is
        /// selected, and CanStartStop turns that into a disabled Start/Stop command.
        /// </summary>
        [Required(ErrorMessageResourceName = "RequiredMessage", ErrorMessageResourceType = typeof(MessageResource))]
        [Display(Name = "SelectedPublicNetSharingLabel", ResourceType = typeof(LabelResource))]
        public NetSharing SelectedPublicNetSharing
        {
            get
            {
                return selectedPublicNetSharing;
            }
            set
            {
                if (value != this.selectedPublicNetSharing)
                {
                    this.selectedPublicNetSharing = value;
                    this.OnPropertyChanged(() => this.SelectedPublicNetSharing);
                }
            }
        }

        public HostedNetwork ActiveHostedNetwork
        {
            get
            {
                return this.activeHostedNetwork;
            }
            set
            {
                if (value != this.activeHostedNetwork)
                {
                    this.activeHostedNetwork = value;
                    this.OnPropertyChanged(() => this.ActiveHostedNetwork);
                    // Each Active setter also raises the derived flag, because the flag has no
                    // backing field and bindings would otherwise keep its old value.
                    this.OnPropertyChanged(() => this.IsActiveHostedNetworkAndNetSharing);
                }
            }
        }

        public NetSharing ActivePublicNetSharing
        {
            get
            {
                return this.activePublicNetSharing;
            }
            set
            {
                if (value != this.activePublicNetSharing)
                {
                    this.activePublicNetSharing = value;
                    this.OnPropertyChanged(() => this.ActivePublicNetSharing);
                    this.OnPropertyChanged(() => this.IsActiveHostedNetworkAndNetSharing);
                }
            }
        }

        public NetSharing ActivePrivateNetSharing
        {
            get
            {
                return this.activePrivateNetSharing;
            }
            set
            {
                if (value != this.activePrivateNetSharing)
                {
                    this.activePrivateNetSharing = value;
                    this.OnPropertyChanged(() => this.ActivePrivateNetSharing);
                    this.OnPropertyChanged(() => this.IsActiveHostedNetworkAndNetSharing);
                }
            }
        }

        public bool IsActiveHostedNetworkAndNetSharing
        {
            get
            {
                // True only when all three conditions hold: the active hosted network exists and
                // is in the active state, and both the public and private sharing connections
                // exist with sharing enabled. A network that is active without sharing therefore
                // counts as stopped, and Start/Stop takes the start path.
                if (ActiveHostedNetwork != null && ActiveHostedNetwork.HostedNetworkState == WLAN_HOSTED_NETWORK_STATE.wlan_hosted_network_active &&
                    ActivePublicNetSharing != null && ActivePublicNetSharing.SharingEnabled == true &&
                    ActivePrivateNetSharing != null && ActivePrivateNetSharing.SharingEnabled == true)
                {
                    return true;
                }

                return false;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                if (value != this.message)
                {
                    this.message = value;
                    this.OnPropertyChanged(() => this.Message);
                }
            }
        }
        #endregion
        #region Public Commands
        public System.Windows.Input.ICommand StartOrStopCommand
        {
            get
            {
                if (this.startOrStopCommand == null)
                {
                    // Created once, on first access; the second lambda supplies the CanExecute
                    // check.
                    this.startOrStopCommand = new RelayCommand(
                        p =>
                        {
                            this.StartOrStop();
                        },
                        p =>
                        {
                            return this.CanStartStop();
                        });
                }
                return this.startOrStopCommand;
            }
        }

        public System.Windows.Input.ICommand UpdateCommand
        {
            get
            {
                if (this.updateCommand == null)
                {
                    this.updateCommand = new RelayCommand(
                        p =>
                        {
                            this.Update();
                        });
                }

                return this.updateCommand;
            }
        }

        #endregion

        #region Private Methods
        private void StartOrStop()
        {
            // The services are created inside the task, so their calls run off the UI thread;
            // results come back through DispatcherInvoke, which waits for the UI thread, so each
            // property is set before the next step reads it.
            TaskStart(() =>
            {
                NetSharingService netSharingService = new NetSharingService();
                HostedNetworkService hostedNetworkService = new HostedNetworkService();
                // The direction is chosen from the state of the last refresh, not from a fresh
                // query.
                if (IsActiveHostedNetworkAndNetSharing)
                {
                    DispatcherInvoke(() =>
                    {
                        Message = MessageResource.StopNetSharingMessage;
                    });
                    
                    // Stop netwsh hostednetwork shared access
                    netSharingService.Disable();

                    // A half-second pause separates each change from the refresh that follows it;
                    // each path waits twice, so it takes at least one second beyond the service
                    // calls.
                    System.Threading.Thread.Sleep(500);

                    // Sharing is turned off before the hosted network, the reverse of the start
                    // order, and the refreshed sharing state is applied before the network is
                    // stopped.
                    NetSharingContext netSharingContext = netSharingService.Update(SelectedPublicNetSharing);
                    DispatcherInvoke(() =>
                    {
                        NetSharings = netSharingContext.NetSharings;
                        SelectedPublicNetSharing = netSharingContext.SelectedPublicNetSharing;
                        ActivePublicNetSharing = netSharingContext.ActivePublicNetSharing;
                        ActivePrivateNetSharing = netSharingContext.ActivePrivateNetSharing;
                    });

                    DispatcherInvoke(() =>
                    {
                        Message = MessageResource.StopHostedNetworkMessage;
                    });

                    // Stop netsh hosted network
                    hostedNetworkService.Disable();

                    System.Threading.Thread.Sleep(500);

                    HostedNetworkContext hostedNetworkContext = hostedNetworkService.Update(SelectedHostedNetwork);
                    DispatcherInvoke(() =>
                    {
                        HostedNetworkPeers = hostedNetworkContext.HostedNetworkPeers;
                        SelectedHostedNetwork = hostedNetworkContext.SelectedHostedNetwork;
                        ActiveHostedNetwork = hostedNetworkContext.ActiveHostedNetwork;
                    });
                }
                else
                {
                    DispatcherInvoke(() =>
                    {
                        Message = MessageResource.StartHostedNetworkMessage;
                    });

                    // Start netsh hosted network
                    hostedNetworkService.Enable(SelectedHostedNetwork);

                    System.Threading.Thread.Sleep(500);

                    // This refresh sets ActiveHostedNetwork, which the sharing step below passes
                    // to Enable; because DispatcherInvoke returns only after the UI thread has run
                    // the assignment, Enable sees the new value.
                    HostedNetworkContext hostedNetworkContext = hostedNetworkService.Update(SelectedHostedNetwork);
                    DispatcherInvoke(() =>
                    {
                        HostedNetworkPeers = hostedNetworkContext.HostedNetworkPeers;
                        SelectedHostedNetwork = hostedNetworkContext.SelectedHostedNetwork;
                        ActiveHostedNetwork = hostedNetworkContext.ActiveHostedNetwork;
                    });

                    DispatcherInvoke(() =>
                    {
                        Message = MessageResource.StartNetSharingMessage;
                    });

                    // Share access
                    netSharingService.Enable(ActiveHostedNetwork, SelectedPublicNetSharing);

                    System.Threading.Thread.Sleep(500);

                    // The final refresh sets ActivePublicNetSharing and ActivePrivateNetSharing,
                    // which together with the network decide whether the flag turns true.
                    NetSharingContext netSharingContext = netSharingService.Update(SelectedPublicNetSharing);
                    DispatcherInvoke(() =>
                    {
                        NetSharings = netSharingContext.NetSharings;
                        SelectedPublicNetSharing = netSharingContext.SelectedPublicNetSharing;
                        ActivePublicNetSharing = netSharingContext.ActivePublicNetSharing;
                        ActivePrivateNetSharing = netSharingContext.ActivePrivateNetSharing;
                    });
                }
            });
        }

        /// <summary>
        /// Start/Stop is enabled only when both the hosted network and this view model pass
        /// validation; IsNullOrEmpty treats the null that ModelBase.Error returns on success as
        /// valid.
        /// </summary>
        private bool CanStartStop()
        {
            if (SelectedHostedNetwork != null &&
                string.IsNullOrEmpty(this.SelectedHostedNetwork.Error) &&
                string.IsNullOrEmpty(this.Error))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Refreshes the hosted network first and net sharing second, each time passing the current
        /// selection to the service and taking back the list, the selection and the active items
        /// from the returned context.
        /// </summary>
        private void Update()
        {
            TaskStart(() =>
            {
                // Status text is set before each service call, so the view shows which step is
                // running.
                DispatcherInvoke(() =>
                {
                    Message = MessageResource.UpdateHostedNetworkMessage;
                });

                HostedNetworkService hostedNetworkService = new HostedNetworkService();
                HostedNetworkContext hostedNetworkContext = hostedNetworkService.Update(SelectedHostedNetwork);
                DispatcherInvoke(() =>
                {
                    HostedNetworkPeers = hostedNetworkContext.HostedNetworkPeers;
                    SelectedHostedNetwork = hostedNetworkContext.SelectedHostedNetwork;
                    ActiveHostedNetwork = hostedNetworkContext.ActiveHostedNetwork;
                });

                DispatcherInvoke(() =>
                {
                    Message = MessageResource.UpdateNetSharingMessage;
                });

                NetSharingService netSharingService = new NetSharingService();
                NetSharingContext netSharingContext = netSharingService.Update(SelectedPublicNetSharing);
                DispatcherInvoke(() =>
                {
                    NetSharings = netSharingContext.NetSharings;
                    SelectedPublicNetSharing = netSharingContext.SelectedPublicNetSharing;
                    ActivePublicNetSharing = netSharingContext.ActivePublicNetSharing;
                    ActivePrivateNetSharing = netSharingContext.ActivePrivateNetSharing;
                });
            });
        }
        #endregion
    }
}
