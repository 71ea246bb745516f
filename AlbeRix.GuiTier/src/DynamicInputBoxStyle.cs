namespace AlbeRix.GuiTier {
    /// <summary>
    /// Decimal required since DynamicInputbox only supports that and no
    /// int. Integer requires verification.
    /// </summary>
    public enum DynamicInputBoxStyle {
        Text,
        Integer,
        Decimal,
        Currency,
    }
}
