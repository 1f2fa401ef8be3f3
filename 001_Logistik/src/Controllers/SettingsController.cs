/*
 * Holds app-wide settings and reference data: projects, profit centres, server settings and
 * version, package types, license features, dispatchers, delivery methods and a few status flags.
 * The constructor gives most of these an empty collection or object, so readers can use them
 * before they are filled. OORegisterWayOfDelivery and DeliveryModuleSettings are not set there,
 * and they stay null until assigned.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Net.Wifi;
using Android.OS;
using Android.Provider;
using Android.Widget;
using Logistik.Helpers;
using Logistik.Models;
using LogistikService;
using OO4Service;
using SE.DPAB.ScannerLib;
using ZXing.Mobile;

namespace Logistik.Controllers
{
    public class SettingsController
    {
        public bool LogistikAppStatus { get; set; }
        public bool OrderOnlineAppStatus { get; set; }
        public GetRegisterResponseItemWayOfDelivery OORegisterWayOfDelivery { get; set; }

        public List<TProject> ListProjects { get; set; }
        public List<TProfitCentre> ListProfitCenter { get; set; }

        public TServerDefinedSettings ServerSettings { get; set; }
        /// <summary>
        /// Starts false in the constructor, so settings count as not yet loaded.
        /// </summary>
        public Boolean GotSettings { get; set; }
        public TVersionInfo ServerVersion { get; set; }
        public TKolliSettings TKolliSettings { get; set; }
        public List<TPackageType> PackagesGalbemex { get; set; }
        public GetLicenseFeaturesResponse licenseResponse { get; set; }
        public Boolean MultipleOrderPicking { get; set; }
        public Boolean WifiState { get; set; }

        public List<TDispatcher> Dispatchers { get; set; }
        public List<TWayOfDeliveryItem> WayOfDeliveryItems { get; set; }
        /// <summary>
        /// Only code inside this class can change this mode, and the constructor starts it at NONE.
        /// </summary>
        public Defs.AiCodesQuantityMode AICodes_QuantityValue { get; private set; }
        public GetSettingsResponseDelivery DeliveryModuleSettings { get; set; }

        /// <summary>
        /// The boolean flags not set here, LogistikAppStatus, OrderOnlineAppStatus and WifiState,
        /// start at false by default.
        /// </summary>
        public SettingsController()
        {
            ListProjects = new List<TProject>();
            ListProfitCenter = new List<TProfitCentre>();
            ServerSettings = new TServerDefinedSettings();
            GotSettings = false;
            AICodes_QuantityValue = Defs.AiCodesQuantityMode.NONE;
            ServerVersion = new TVersionInfo();
            TKolliSettings = new TKolliSettings();
            PackagesGalbemex = new List<TPackageType>();
            licenseResponse = new GetLicenseFeaturesResponse();
            Dispatchers = new List<TDispatcher>();
            WayOfDeliveryItems = new List<TWayOfDeliveryItem>();
            MultipleOrderPicking = false;
        }
    }
}
