namespace MelbeDor.Undo
{
    public class TripleInfo<A, B, C>
    {
        private readonly A data1;
        private readonly B data2;
        private readonly C data3;

        public TripleInfo(A data1, B data2, C data3)
        {
            this.data1 = data1;
            this.data2 = data2;
            this.data3 = data3;
        }

        public A Data1 { get { return data1; } }
        public B Data2 { get { return data2; } }
        public C Data3 { get { return data3; } }
    }
}
