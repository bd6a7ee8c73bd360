/*
 * Hosts the WPF AppView inside a WinForms UserControl that COM clients can create and drive. The
 * first ShowPartnerIntegrationView registers the view model with the given config and bridge as
 * constructor arguments, sets it up, and places the view in the ElementHost. Later calls refresh
 * the page and reattach the host. DetachWPFControls removes the host, and ChangeLandingPageView or
 * ShowPartnerIntegrationView adds it back. SetOwnerWindowHandle passes the owner handle and this
 * control's DPI to the resolved view model and graphics info.
 */
using NLog;
using PartnerIntegration.DependenciesInjector;
using PartnerIntegration.PartnerInterfaces.Interfaces;
using PartnerIntegration.PartnerInterfaces.Interfaces.UX;
using PartnerIntegration.PartnerInterfaces.Interfaces.UX.Enums;
using PartnerIntegration.UI;
using PartnerIntegration.UI.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace PartnerIntegration.Bridge.UI
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients see no generated class interface and reach the
    /// members through IPartnershipHostContainer, the default interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(IPartnershipHostContainer))]
    [Guid("63AAD542-64FD-4678-9ABB-B33A3D7FE34C")]
    [ProgId("PartnershipHostContainer21")]
    [ComVisible(true)]
    public class PartnershipHostContainer : System.Windows.Forms.UserControl, IPartnershipHostContainer
    {
        /// <summary>
        /// Static, so once any instance has set up the view model, later instances take the reuse
        /// path and only run SetupAppView when their own ElementHost has no view yet.
        /// </summary>
        private static bool _isInitialized;
        private static Logger _logger = LogManager.GetCurrentClassLogger();
        private IContainer components;
        private ElementHost elementHostWPF;

        public PartnershipHostContainer()
        {
            InitializeComponent();
        }

        public void ShowPartnerIntegrationView(ICloudIntegrationConfig cloudIntegrationConfig, IPartnerIntegrationBridge partnerIntegrationBridge)
        {
            try
            {
                // The arguments are used only on this first path. Later calls ignore them and keep
                // using the view model registered with the first pair.
                if (!_isInitialized)
                {
                    _logger.Debug("Initialize AppView");
                    // Register Services
                    PartnerIntegrationFactory.RegisterWithConstructorInjection<IAppViewModel, AppViewModel>(true, cloudIntegrationConfig, partnerIntegrationBridge);
                    // Run Setup for App View Model
                    SetupAppViewModel();
                    // Run Setup for App View
                    SetupAppView();
                    // The flag is set only after registration and both setups succeed, so a throw
                    // leaves it false and the next call retries the whole first-time path.
                    _isInitialized = true;
                    _logger.Info("Integration View displayed"); 
                }
                else
                {
                    _logger.Debug("Reuse already initialized AppView");
                    PartnerIntegrationFactory.Resolve<IAppViewModel>().UpdatePageView();
                    // A null Child means this container's own host has no view yet, as happens for
                    // a new instance created after another one initialized the shared view model.
                    if (elementHostWPF.Child == null)
                    {
                        SetupAppView();
                    }
                    // Puts the host back after DetachWPFControls may have removed it.
                    Controls.Add(elementHostWPF);
                    _logger.Info("Integration View displayed"); 
                }
            }
            catch (Exception exception)
            {
                _logger.ErrorException("PartnershipHostContainer::ShowPartnerIntegrationView : Exception", exception);
                throw exception;
            }
        }

        private void SetupAppViewModel()
        {
            PartnerIntegrationFactory.Resolve<IAppViewModel>().SetupInitialize();
        }

        private void SetupAppView()
        {
            // AppView is resolved by its concrete type, not through an interface.
            elementHostWPF.Child = PartnerIntegrationFactory.Resolve<AppView>();
        }

        public void ChangeLandingPageView(ProductPage page)
        {
            _logger.Debug("Start");
            try
            {
                PartnerIntegrationFactory.Resolve<IAppViewModel>().ChangePageView(page);
                // Adds the host only when it is missing, so this works right after
                // DetachWPFControls as well as when the host is still attached.
                if (!Controls.Contains(elementHostWPF))
                {
                    Controls.Add(elementHostWPF);
                }
            }
            catch (Exception exception)
            {
                _logger.ErrorException("PartnershipHostContainer::ChangeLandingPageView : Exception", exception);
                throw exception;
            }
            _logger.Debug("End");
        }

        public void DetachWPFControls()
        {
            // Only the host is removed from Controls; the ElementHost and its child view stay in
            // the field for later reattachment.
            Controls.Remove(elementHostWPF);
            _logger.Debug("End");
        }

        public void SetOwnerWindowHandle(IntPtr handle)
        {
            IAppViewModel appViewModel = PartnerIntegrationFactory.Resolve<IAppViewModel>();
            ISystemGraphicsInfo graphicsInfo = PartnerIntegrationFactory.Resolve<ISystemGraphicsInfo>();

            appViewModel.OwnerHandle = handle;
            // The DPI is read from a Graphics object created for this control, copied into the
            // graphics info, and the Graphics object is disposed immediately afterwards.
            Graphics graphicsObject = this.CreateGraphics();
            graphicsInfo.DpiX = graphicsObject.DpiX;
            graphicsInfo.DpiY = graphicsObject.DpiY;
            graphicsObject.Dispose();
            _logger.Debug("End");
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The host docks to Fill, so it takes the whole control whatever its size. Its Child stays
        /// null until SetupAppView assigns the view.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHostWPF = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // elementHostWPF
            // 
            this.elementHostWPF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHostWPF.Location = new System.Drawing.Point(0, 0);
            this.elementHostWPF.Name = "elementHostWPF";
            this.elementHostWPF.Size = new System.Drawing.Size(150, 150);
            this.elementHostWPF.TabIndex = 0;
            this.elementHostWPF.Text = "elementHost1";
            this.elementHostWPF.Child = null;
            // 
            // WorkFlowContainerHostControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elementHostWPF);
            this.Name = "WorkFlowContainerHostControl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
