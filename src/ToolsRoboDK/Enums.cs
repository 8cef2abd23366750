namespace ToolsRoboDK
{
    /// <summary>
    /// The kind of input a set of options serves; it picks the default object name and which
    /// settings the dialog offers.
    /// </summary>
    public enum CompType
    {
        UNSET,
        TO_CURVE,
        FROM_CURVE,
        FROM_CURVE_SURF,
        FROM_FILE
    }

    /// <summary>
    /// How far the project in RoboDK is updated. The values follow the order of the items of the
    /// settings dialog's update list, which uses them as indexes.
    /// </summary>
    public enum StatusUpdate
    {
        NO_UPDATE,
        UPDATE_PROGRAM,
        UPDATE_SIMULATE,
        UPDATE_GENERATE,
        UPDATE_SEND
    }
}
