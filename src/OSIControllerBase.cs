/*
 * Base for platform service controllers: construction subscribes the subclass's event handlers,
 * removing them first so none are attached twice, and subclasses report readiness through
 * ControllerBaseInitialized.
 */
using UnityEngine;

public abstract class OSIControllerBase
{
    public OSIControllerBase()
    {
        ControllerBaseInitialized = false;

        // Setup events once
        RemoveEvents();
        AddEvents();
    }

	public bool ControllerBaseInitialized { get; set; }

    ~OSIControllerBase()
    {
        RemoveEvents();

        ControllerBaseInitialized = false;
    }

    public abstract void Init();

    public abstract void AddEvents();

	public abstract void RemoveEvents();
}
