/*
 * Application-wide PureMVC facade, created lazily as a singleton. Its controller maps STARTUP to
 * StartupCommand, so Startup(app) sends STARTUP with the app object as the body and starts the
 * whole startup chain.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class ApplicationFacade : Facade
{

	public const string STARTUP	= "Application_Startup";

	private static ApplicationFacade s_Instance;

    public ApplicationFacade() : base()
    {
    }

	/// <summary>
	/// Hides the base Facade.Instance so this subclass is built on first read.
	/// </summary>
	public static new IFacade Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new ApplicationFacade();
            return s_Instance;
        }
    }

    public void Startup(UnityEngine.Object app)
    {
        SendNotification(ApplicationFacade.STARTUP, app);
    }

    protected override void InitializeController()
    {
        // The base setup runs first so the controller exists before commands are registered on it.
        base.InitializeController();

        RegisterCommand(ApplicationFacade.STARTUP, typeof(StartupCommand));
    }

}
