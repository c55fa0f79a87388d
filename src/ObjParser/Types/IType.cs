namespace ObjParser.Types {
    /// <summary>
    /// Implementers fill their own fields from one model-file line already split into parts.
    /// </summary>
    interface IType {
        // All types must implement this method.
        void LoadFromStringArray(string[] data);
    }
}
