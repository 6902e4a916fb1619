namespace ProtoItem
{
    // Property order of the Prop0..Prop3 text keys and of the per-property arrays.
    public enum PropIndex
    {
        HP = 0,
        Attack = 1,
        DefWai = 2,
        DefNei = 3,
    }
}
