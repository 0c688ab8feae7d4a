namespace msclr.interop
{
    // Base of the marshalling context nodes that own a native copy of a managed value.
    internal abstract class context_node_base
    {
    }
}
