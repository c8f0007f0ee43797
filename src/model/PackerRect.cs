/*
 * Integer positions and axis-aligned rectangles for placing parts on the bed. A PackerRect is a
 * PackerPos for its corner with the smallest coordinates, plus a width, a height and an arbitrary
 * payload object. Its methods test whether it holds a point, holds another rectangle or overlaps
 * one, and compare two rectangles by size.
 */
namespace BrisaRo.model
{
    /// <summary>
    /// Класс позиции, которая будет возвращаться для упаковки.
    /// </summary>
    public class PackerPos
    {
        /// <summary>
        /// Позиция модели по горизонтали. 
        /// </summary>
        public int x;
        /// <summary>
        /// Позиция модели по вертикали.
        /// </summary>
        public int y;

        public PackerPos()
        {
        }

        /// <summary>
        /// Сетод установки параметров позиции.
        /// </summary>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        public PackerPos(int _x, int _y)
        {
            // The parameterless constructor leaves both coordinates at 0.
            x = _x;
            y = _y;
        }

        /// <summary>
        /// Метод проверки двух позиций модели на равенство. Позиция является равной, если X и У координаты равны.
        /// </summary>
        /// <param name="obj"> Позиция, с которой следует сравнить. </param>
        /// <returns> true - позиции равны, false - позиции не равны. </returns>
        public bool isEqual(PackerPos obj)
        {
            // Compares only x and y, so two PackerRect values at the same spot but of different
            // sizes are equal. A null argument throws NullReferenceException.
            return (x == obj.x && y == obj.y);
        }
    }

    /// <summary>
    /// Класс для хранения квадратов пакуемых моделей.
    /// </summary>
    public class PackerRect : PackerPos
    {
        /// <summary>
        /// Ширина модели.
        /// </summary>
        public int w;
        /// <summary>
        /// Высота модели.
        /// </summary>
        public int h;
        /// <summary>
        /// Объект, который описывает модель.
        /// </summary>
        public object obj;

        /// <summary>
        /// Конструктор, который назначает параметры модели.
        /// </summary>
        /// <param name="_x"> Позиция модели по горизонтали. </param>
        /// <param name="_y"> Позиция модели по вертикали. </param>
        /// <param name="_w"> Ширина модели. </param>
        /// <param name="_h"> Высота модели. </param>
        /// <param name="_obj"> Объект модели. </param>
        public PackerRect(int _x, int _y, int _w, int _h, object _obj)
        {
            // Sets the inherited x and y directly, after the base's parameterless constructor has
            // run.
            x = _x;
            y = _y;
            w = _w;
            h = _h;
            obj = _obj;
        }

        /// <summary>
        /// Проверка, лежит ли точка внутри квадрата.
        /// </summary>
        /// <param name="p"> Позиция точки. </param>
        /// <returns> Лежит ли точка внутри квадрата. </returns>
        public bool containsPoint(PackerPos p)
        {
            // Half-open on the far sides: for x = 0 and w = 10, a point at 9 is inside and one at
            // 10 is not.
            return (p.x >= x && p.y >= y && p.x < x + w && p.y < y + h);
        }

        /// <summary>
        /// Проверка попадает ли модель в квадрат.
        /// </summary>
        /// <param name="r"> Модель. </param>
        /// <returns> Попадает ли модель в квадрат. </returns>
        public bool containsRect(PackerRect r)
        {
            // Inclusive on every side, so r may touch the edges. A 10 by 10 rect at 0,0 contains a
            // 4 by 4 rect at 6,6, because 6 + 4 = 10, but not one at 7,6.
            return (r.x >= x && r.y >= y && r.x + r.w <= x + w && r.y + r.h <= y + h);
        }

        /// <summary>
        /// Проверка пересекается ли модель с другой моделью.
        /// </summary>
        /// <param name="r"> Модель. </param>
        /// <returns> Пересекается ли модель с другой моделью. </returns>
        public bool intersects(PackerRect r)
        {
            // Rects of zero or negative size never intersect, and edges that only touch do not
            // count. For a rect at x 0 with w 10, another at x 10 fails r.x < x + w.
            return (w > 0 && h > 0 && r.w > 0 && r.h > 0
                  && (r.x + r.w > x) && (r.x < x + w)
                  && (r.y + r.h > y) && (r.y < y + h));
        }

        /// <summary>
        /// Метод сравнения квадратов модели.
        /// </summary>
        /// <param name="a"> Квадрат первой модели. </param>
        /// <param name="b"> Квадрат второй модели. </param>
        /// <returns> Больше ли какая-либо сторона первого квадрата обеих сторон второго. </returns>
        public static bool greater(PackerRect a, PackerRect b)
        {
            // True when the longest side of a exceeds the longest side of b. For example, 5 by 3
            // against 4 by 4 gives true because 5 beats both 4s, and 4 by 4 against 5 by 3 gives
            // false.
            return ((a.w > b.w && a.w > b.h) || (a.h > b.w && a.h > b.h));
        }
    }
}
