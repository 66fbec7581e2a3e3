/*
 * Turns an uploaded .xlsx workbook into request lists: plate numbers from the first cell of each
 * row, or ID and date-of-birth pairs from the first two cells. Both readers buffer the input in
 * memory, open the workbook read-only and take the first sheet listed in it. They skip that
 * sheet's first row as a header and drop blank entries. Cell text comes from a helper that
 * resolves shared-string indexes and otherwise returns the stored value. Each reader throws
 * InvalidDataException when no row survives, so callers never receive an empty list.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using MockApi.Dto;
using System.IO;

namespace MockApi.Service.ExcelReaderService
{
    public class ExcelReaderService : IExcelReaderService
        {
            public async Task<IReadOnlyList<CarRequistDto>> ReadPlatesAsync(
                Stream excelStream,
                CancellationToken ct = default)
            {
                // Rejects a null stream or one that cannot be read before any copying; the
                // ArgumentException names the parameter.
                if (excelStream is null || !excelStream.CanRead)
                    throw new ArgumentException("Invalid Excel stream.", nameof(excelStream));

                // OpenXML likes seekable streams
                await using var mem = new MemoryStream();
                // Buffers the whole upload, and ct can cancel the copy. Position is then reset to
                // 0 so the package is read from its start.
                await excelStream.CopyToAsync(mem, ct);
                mem.Position = 0;

                var plates = new List<CarRequistDto>();

                // false opens the package read-only. The list is fully built before doc and mem
                // are disposed.
                using (var doc = SpreadsheetDocument.Open(mem, false))
                {
                    var wbPart = doc.WorkbookPart ?? throw new InvalidDataException("Workbook part missing.");
                    // Null when the workbook has no shared-string part; GetCellValue then returns
                    // stored values as they are.
                    var shared = wbPart.SharedStringTablePart?.SharedStringTable;

                    // Takes the first Sheet element in workbook order, which is the leftmost tab
                    // and not necessarily the active one.
                    var sheet = wbPart.Workbook.Sheets.GetFirstChild<Sheet>()
                                ?? throw new InvalidDataException("No worksheet found.");

                    var wsPart = (WorksheetPart)wbPart.GetPartById(sheet.Id!);
                    var sheetData = wsPart.Worksheet.GetFirstChild<SheetData>();

                    // Skip(1) drops the first Row element stored in SheetData. Excel stores no
                    // element for a fully empty row, so the row skipped is the first row that has
                    // content.
                    foreach (var row in sheetData.Elements<Row>().Skip(1))
                    {
                        // Cancellation is checked once per row, so a long sheet stops at the next
                        // row boundary.
                        ct.ThrowIfCancellationRequested();

                        // Takes the first stored cell. That is column A only when A has content,
                        // because empty cells are usually not stored.
                        var cell = row.Elements<Cell>().FirstOrDefault();
                        if (cell is null) continue;

                        var value = GetCellValue(cell, shared);
                        // Blank values are dropped and the others are trimmed, so " ABC 123 "
                        // becomes "ABC 123".
                        if (string.IsNullOrWhiteSpace(value)) continue;

                        plates.Add(new CarRequistDto
                        {
                            PlateNumber = value.Trim()
                        });
                    }

                    // A sheet holding only a header, or only blank rows, ends here with an
                    // exception rather than an empty result.
                    if (plates.Count == 0)
                        throw new InvalidDataException("No valid plate numbers were found in the sheet.");

                    return plates;
                }
            }

            /// <summary>
            /// For a shared-string cell, raw is an index into the workbook's string table. With
            /// t="s" and value "2", the text of the third table item is returned. Count and
            /// ElementAt walk the table's children, so each lookup takes time linear in the table
            /// size. An index that is not below the count returns the index text itself.
            /// </summary>
            private static string? GetCellValue(Cell cell, SharedStringTable? shared)
            {
                // An inline string has no CellValue and is read from its own text. A cell with
                // neither yields an empty string rather than null.
                var raw = cell.CellValue?.InnerText ?? cell.InlineString?.InnerText ?? string.Empty;

                // If the cell is a shared string, resolve it from the SST
                if (cell.DataType?.Value == CellValues.SharedString
                    && shared is not null
                    && int.TryParse(raw, out var sstIndex)
                    && sstIndex < shared.Count())
                {
                    return shared.ElementAt(sstIndex).InnerText;
                }

                // For inline strings / numbers, just return raw
                return raw;
            }
            /// <summary>
            /// Uses the same buffering, sheet choice and header skip as ReadPlatesAsync, but each
            /// row must supply two values.
            /// </summary>
            public async Task<IReadOnlyList<PersonalInfoRequestDto>> ReadPersonsAsync(
                Stream excelStream,
                CancellationToken ct = default)
            {
                if (excelStream is null || !excelStream.CanRead)
                    throw new ArgumentException("Invalid Excel stream.", nameof(excelStream));

                await using var mem = new MemoryStream();
                await excelStream.CopyToAsync(mem, ct);
                mem.Position = 0;

                var list = new List<PersonalInfoRequestDto>();

                using (var doc = SpreadsheetDocument.Open(mem, false))
                {
                    var wbPart = doc.WorkbookPart ?? throw new InvalidDataException("Workbook part missing.");
                    var shared = wbPart.SharedStringTablePart?.SharedStringTable;

                    var sheet = wbPart.Workbook.Sheets.GetFirstChild<Sheet>()
                        ?? throw new InvalidDataException("No worksheet found.");

                    var wsPart = (WorksheetPart)wbPart.GetPartById(sheet.Id!);
                    var sheetData = wsPart.Worksheet.GetFirstChild<SheetData>();

                    foreach (var row in sheetData.Elements<Row>().Skip(1)) // skip header
                    {
                        ct.ThrowIfCancellationRequested();

                        // Rows with fewer than two stored cells are dropped. cells[0] and cells[1]
                        // are the first two stored cells, so with column A empty they would be
                        // columns B and C.
                        var cells = row.Elements<Cell>().ToArray();
                        if (cells.Length < 2) continue;

                        // A date-formatted cell yields Excel's serial number text, such as
                        // "30000", not a formatted date, because only the stored value is read.
                        var idValue = GetVal(cells[0], shared)?.Trim();
                        var dobValue = GetVal(cells[1], shared)?.Trim();

                        // A row is kept only when both trimmed values are non-blank; the
                        // null-forgiving operators below rely on this check.
                        if (string.IsNullOrWhiteSpace(idValue) || string.IsNullOrWhiteSpace(dobValue))
                            continue;

                        list.Add(new PersonalInfoRequestDto
                        {
                            IdNumber = idValue!,
                            DateOfBirth = dobValue!
                        });
                    }

                    // No row had both an ID and a date of birth, so the call fails instead of
                    // returning an empty list.
                    if (list.Count == 0)
                        throw new InvalidDataException("No valid rows found in the sheet.");

                    return list;
                }
            }

            /// <summary>
            /// Resolves cells the same way as GetCellValue: shared-string cells map through the
            /// table, and other cells return their stored text.
            /// </summary>
            private static string? GetVal(Cell cell, SharedStringTable? shared)
            {
                var raw = cell.CellValue?.InnerText ?? cell.InlineString?.InnerText ?? string.Empty;

                if (cell.DataType?.Value == CellValues.SharedString
                    && shared is not null
                    && int.TryParse(raw, out var sstIndex)
                    && sstIndex < shared.Count())
                {
                    return shared.ElementAt(sstIndex).InnerText;
                }

                return raw; // inline str or number
            }
        }
}
