/*
 * Sets up the Prism desktop application that hosts the GUI. It registers the shared services in
 * the container and adds the message-box module. It gives every window a default font, starts App
 * Center reporting and then builds the main window. On startup it points Google credentials at a
 * file next to the executable, and it hooks a handler that logs unhandled exceptions and reports
 * them to App Center.
 */
using DataLoader;
using Gui.Analysis;
using Gui.Models;
using Gui.Views;
using NLog.Config;
using NLog.Targets;
using Prism;
using Prism.Ioc;
using Prism.Modularity;
using PrismMessageBoxPack;
using System;
using System.Resources;
using System.Windows;

namespace Gui
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App
    {
        private const string AppStoreSecret = "<app-center-app-secret>";
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        protected override Window CreateShell()
        {
            // The style is registered as the default style metadata for Window, so windows created
            // afterwards, such as MainWindow below, get this font unless they set their own style.
            System.Windows.Media.FontFamily fontFamily = new System.Windows.Media.FontFamily("Yu Gothic UI");
            Style fontStyle = new Style(typeof(Window));
            fontStyle.Setters.Add(new Setter(Window.FontFamilyProperty ,fontFamily));
            FrameworkElement.StyleProperty.OverrideMetadata(typeof(Window), new FrameworkPropertyMetadata(fontStyle));

            // App Center is started before MainWindow is resolved, so anything sent to it while
            // the window and its dependencies are being built goes to a running service.
            AppCenterSetting();
            return Container.Resolve<MainWindow>();
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance<NLog.ILogger>(logger);
            // Each of these four services is a single instance, so every consumer resolved from
            // the container gets the same object.
            containerRegistry.RegisterInstance<IDataLoader>(new DataLoader.DataLoader());
            containerRegistry.RegisterInstance<IAnalytics>(new ACAnalytics());
            containerRegistry.RegisterInstance<ICrashes>(new ACCrashes());
            containerRegistry.RegisterInstance<IAppVersionClient>(new AppVersionClient());
            // Registered as a type rather than an instance, so the container builds a new
            // VersionChecker each time one is resolved.
            containerRegistry.Register<IVersionChecker, VersionChecker>();
        }

        /// <summary>
        /// モジュールの設定。PrismMessageBoxを使うため、記述必須とのこと。
        /// </summary>
        /// <param name="moduleCatalog"></param>
        protected override void ConfigureModuleCatalog(IModuleCatalog moduleCatalog)
        {
            moduleCatalog.AddModule<MessageBoxModule>();
        }

        /// <summary>
        /// PrismApplicationイベント毎の処理定義
        /// </summary>
        private void PrismApplication_Startup(object sender, StartupEventArgs e)
        {
            // 予期しない例外が発生した場合のイベントを指定する
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // 環境変数に認証ファイルを指定する。Firestoreクライアントの初期化時に使用される。
            Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", System.IO.Path.Combine(AppContext.BaseDirectory,"firebase.json"));
        }

        /// <summary>
        /// 予期しない例外が発生した場合のイベント
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The handler is detached while it logs and reports, and is attached again afterwards
            // so that later unhandled exceptions still reach it.
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
            logger.Error((Exception)e.ExceptionObject, "予期しない例外が発生しました。");

            Microsoft.AppCenter.Crashes.Crashes.TrackError((Exception)e.ExceptionObject);

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        /// <summary>
        /// アプリセンターの設定
        /// </summary>
        private void AppCenterSetting()
        {
            // The two-letter region code of the current system, for example "JP", is set before
            // Start is called.
            Microsoft.AppCenter.AppCenter.SetCountryCode(System.Globalization.RegionInfo.CurrentRegion.TwoLetterISORegionName);
            Microsoft.AppCenter.AppCenter.Start(AppStoreSecret, typeof(Microsoft.AppCenter.Analytics.Analytics), typeof(Microsoft.AppCenter.Crashes.Crashes));
        }
    }
}
