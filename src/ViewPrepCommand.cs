using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// First startup step, run by StartupCommand; it only writes one debug log line.
/// </summary>
public class ViewPrepCommand : SimpleCommand, ICommand
{
    public override void Execute(INotification notification)
    {
        Debug.Log("test");
    }
}
