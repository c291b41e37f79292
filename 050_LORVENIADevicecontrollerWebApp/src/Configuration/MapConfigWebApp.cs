/*
 * Builds one shared AutoMapper mapper on first use and provides helpers that convert Dordalix card
 * validity and reboot times between models and view models. GetMapper returns the cached mapper,
 * or calls Initialize, which checks again under a lock before building it from Register's
 * configuration.
 */
namespace LORVENIA.Devicecontroller.WebApp.Configuration;

using AutoMapper;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using System;
using System.Globalization;

public static partial class MapConfigWebApp
{
    /// <summary>
    /// Marked volatile so that a thread reading it outside the lock sees the finished mapper once
    /// it is assigned.
    /// </summary>
    private static volatile IMapper? _mapper;
    private static readonly object _lock = new ();

    public static IMapper GetMapper()
    {
        if (_mapper != null)
        {
            return _mapper;
        }

        Initialize();
        return _mapper!;
    }

    private static void Initialize()
    {
        lock (_lock)
        {
            // Second check: a thread that waited while another thread built the mapper returns
            // here instead of building it again.
            if (_mapper != null)
            {
                return;
            }

            Console.WriteLine("MapConfigWebApp.Initialize: START");
            _mapper = Register().CreateMapper();
            Console.WriteLine("MapConfigWebApp.Initialize: DONE");
        }
    }

    /// <summary>
    /// The maps of Initialize (MapConfigWebApp.Maps.cs): those of the base service, the door controller and
    /// the time terminal, and the web app's own.
    /// </summary>
    private static MapperConfiguration Register()
    {
        return new MapperConfiguration(Initialize);
    }

    private static TimeSpan? MapDordalixValidityTime(DordalixEinstellungenModel? src)
    {
        if (src?.ValidityType == EnumDordalixCardValidityType.Hours || src?.ValidityType == EnumDordalixCardValidityType.Minutes)
        {
            // Keeps only the time of day, so 1.02:30:00 gives 02:30:00. If ValidityDuration is
            // null, reading Value throws.
            return new TimeSpan(src.ValidityDuration!.Value.Hours, src.ValidityDuration!.Value.Minutes, src.ValidityDuration!.Value.Seconds);
        }

        return default;
    }

    private static int? MapDordalixValidityDays(DordalixEinstellungenModel? src)
    {
        if (src?.ValidityType == EnumDordalixCardValidityType.Minutes)
        {
            // Whole days only, so 1.02:30:00 gives 1.
            return src?.ValidityDuration?.Days;
        }

        return default;
    }

    private static int? MapDordalixValidityHours(DordalixEinstellungenModel? src)
    {
        if (src?.ValidityType == EnumDordalixCardValidityType.Days)
        {
            // The cast truncates, so 1.12:30:00 (36.5 hours) gives 36.
            return (int?)(src?.ValidityDuration?.TotalHours);
        }

        return default;
    }

    private static string? MapRebootHoursMinutes(RebootModel? src)
    {
        if (src is { HoursMinutes: not null })
        {
            // Uses a 24-hour clock, so 2:05 PM gives "14:05".
            return src.HoursMinutes.Value.ToString("HH:mm");
        }

        return default;
    }

    private static DateTimeOffset? MapRebootHoursMinutes(RebootViewModel? src)
    {
        if (!string.IsNullOrWhiteSpace(src?.HoursMinutes))
        {
            // The text holds no date, so the current date with the local offset is used. Any text
            // not in the form "HH:mm" throws a FormatException.
            return DateTimeOffset.ParseExact(src.HoursMinutes!, "HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
        }

        return default;
    }
}
