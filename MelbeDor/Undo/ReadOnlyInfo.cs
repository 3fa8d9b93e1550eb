namespace MelbeDor.Undo
{
    public class ReadOnlyInfo<A, B>
    {
        private readonly A data1;
        private readonly B data2;

        public ReadOnlyInfo(A data1, B data2)
        {
            this.data1 = data1;
            this.data2 = data2;
        }

        public A Data1 { get { return data1; } }
        public B Data2 { get { return data2; } }
    }
}
