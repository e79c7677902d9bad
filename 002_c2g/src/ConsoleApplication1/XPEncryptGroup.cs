/*
 * Transforms 64-bit values. A value is split into two 32-bit halves that pass through one round
 * per key, where each round turns the pair (a, b) into (b XOR F(key, a), a), followed by a final
 * swap. decode runs the same rounds with the keys in reverse order, which undoes encode: a single
 * round plus the swap turns (a, b) into (a, b XOR F(a)), and applying the reversed round and the
 * swap to that gives back (a, b).
 */
using System;

namespace ConsoleApplication1
{
    public class XPEncryptGroup
    {
        private int[] keys;
        public static XPEncryptGroup instance;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// @param key
        ///            key种子，当前不支持随机种子
        public XPEncryptGroup(int key)
        {
            // keys[0] is the caller's seed and the other four are fixed, so five rounds run per
            // call.
            keys = new int[5];
            keys[0] = key;
            keys[1] = (int)Convert.ToUInt32(0x11111111);
            keys[2] = (int)Convert.ToUInt32(0x22222222);
            keys[3] = (int)Convert.ToUInt32(0x33333333);
            keys[4] = (int)Convert.ToUInt32(0x44444444);
        }

        /// <summary>
        /// 加密方法
        /// </summary>

        public long encode(long data)
        {
            XPEncryptGroup.Pair pair = new XPEncryptGroup.Pair(data);
            for (int i = 0; i < keys.Length; i++)
            {
                pair.round(keys[i]);
            }
            pair.exchange();
            return pair.getValue();
        }

        /// <summary>
        /// 解码方法
        /// </summary>

        public long decode(long data)
        {
            XPEncryptGroup.Pair pair = new XPEncryptGroup.Pair(data);
            for (int i = keys.Length - 1; i >= 0; i--)
            {
                pair.round(keys[i]);
            }
            pair.exchange();
            return pair.getValue();
        }

        class Pair
        {
            private int a, b;

            public Pair(int _a, int _b)
            {
                a = _a;
                b = _b;
            }

            public Pair(long data)
            {
                // The high 32 bits become a and the low 32 bits become b.
                int _a = (int)((data >> 32) & 0x00000000FFFFFFFF);
                int _b = (int)(data & 0x00000000FFFFFFFF);
                a = _a;
                b = _b;
            }

            public void exchange()
            {
                int temp = a;
                a = b;
                b = temp;
            }

            public void round(int key)
            {
                int temp = a;
                a = b ^ secretMap(key, a);
                b = temp;
            }

            public int secretMap(int x, int y)
            {
                // Multiplication binds tighter than ^, so this computes (x * y) XOR the constant,
                // with int overflow wrapping.
                return x * y ^ Convert.ToInt32(0x2BFBFBFB);
            }

            public long getValue()
            {
                long _a = ((long)(a)) << 32;
                // b is masked so that sign extension of a negative b cannot overwrite the bits of
                // a.
                long value = _a | ((long)(b) & 0x00000000FFFFFFFF);
                return value;
            }
        }


    }
}
