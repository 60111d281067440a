/*
 * Keeps speed and trip histories for a trend display: two ring buffers of capacity 200 are
 * prefilled with NaN, and each accepted Speed write appends one sample per elapsed second. Trip
 * and MaxSpeed are plain stored values, and the trip recorded into rbTrip is whatever Trip held
 * when Speed was set.
 */
using Plugin_DOPS_300.Trend;
using System;

namespace Plugin_DOPS_300.DataTypes
{
    public class TrendData
    {
        DateTime _lastStateDataUpdate = DateTime.Now;
        const int _interval = 1000;   // 1000 milliseconds
        const int _capacity = 200;
        RingBuffer<double> rbSpeed = new RingBuffer<double>(_capacity);
        RingBuffer<double> rbTrip = new RingBuffer<double>(_capacity);

        double _gap;
        int _speed;
        int _trip;
        int _maxSpeed;

        public int Speed
        {
            set
            {
                TimeSpan locTimeSpan = DateTime.Now - _lastStateDataUpdate;
                // Writes arriving within 1000 ms of the last accepted one are ignored, leaving
                // _speed and both buffers unchanged.
                if (locTimeSpan.TotalMilliseconds >= _interval)
                {
                    // Keeping the remainder anchors the clock to whole intervals: after 3500 ms,
                    // gap is 500, the reference moves to now minus 500 and locRingBufferCount is
                    // 3, so two NaN speed slots and then the new speed are added, with the current
                    // trip added three times.
                    _gap = locTimeSpan.TotalMilliseconds % _interval;
                    _lastStateDataUpdate = DateTime.Now.AddMilliseconds(-_gap);
                    _speed = value;
                    int locRingBufferCount = (int)locTimeSpan.TotalMilliseconds / _interval;
                    for (int i = 0; i < locRingBufferCount-1; i++)
                    {
                        this.rbSpeed.Add(double.NaN);
                        this.rbTrip.Add(_trip);
                    }
                    this.rbSpeed.Add(_speed);
                    this.rbTrip.Add(_trip);
                }



            }
            get
            {
                return this._speed;
            }
        }

        public int Trip
        {
            set
            {
                this._trip = value;
            }
            get
            {
                return this._trip;
            }
        }

        public int MaxSpeed
        {
            set
            {
                this._maxSpeed = value;
            }
            get
            {
                return this._maxSpeed;
            }
        }
        public int CAPACITY
        {
            get
            {
                return _capacity;
            }
        }
        public RingBuffer<double> RbSpeed
        {
            get
            {
                return this.rbSpeed;
            }
        }
        public RingBuffer<double> RbTrip
        {
            get
            {
                return this.rbTrip;
            }
        }

        /// <summary>
        /// Prefilling both buffers with 200 NaN entries means readers see a full-length series
        /// before any real sample arrives.
        /// </summary>
        public TrendData()
        {
            for (int i = 0; i < _capacity; i++)
            {
                rbSpeed.Add(double.NaN);
                rbTrip.Add(double.NaN);
            }
        }

    }
}
