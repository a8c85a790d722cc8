-- Sample rows for the example: five orders over two areas, three hospitals and four doctors.
INSERT INTO mechanic (id, factureno, customnum, area, hname, dname, pname, acceptdate, finished, needsend, sub, sendman, deliverdate, boxno, finishdate, sendtime, remark, prokind, trystate, isfree, redokind) VALUES
    (1, 'F2026-001', 'C-17', '华北', '协和医院', '王医生', '李四', '2026-03-02 09:30', 1, 2, 1400, '小刘', '2026-03-09', 'B12', '2026-03-08 16:00', '2026-03-09 10:00', '', '新做', '0', '0', ''),
    (2, 'F2026-002', 'C-18', '华北', '协和医院', '赵医生', '王五', '2026-03-03 10:00', 0, 0, 750, '小刘', '2026-03-10', 'B13', NULL, NULL, '加急', '新做', '1', '0', ''),
    (3, 'F2026-003', 'C-21', '华北', '友谊医院', '孙医生', '周六', '2026-03-04 14:20', 4, 0, 320, '小陈', '2026-03-12', 'B14', NULL, NULL, '', '返工', '0', '1', '1'),
    (4, 'F2026-004', 'C-30', '华南', '中山医院', '陈医生', '吴七', '2026-03-05 08:45', 5, 2, 1600, '小陈', '2026-03-11', 'B15', '2026-03-10 11:30', '2026-03-11 09:00', '', '新做', '0', '0', ''),
    (5, 'F2026-005', 'C-31', '华南', '中山医院', '陈医生', '郑八', '2026-03-06 11:10', 0, 0, 800, '小陈', '2026-03-13', 'B16', NULL, NULL, '', '新做', '2', '0', '');
INSERT INTO mdetail (id, mid, toothkind, tposition, color, price) VALUES
    (1, 1, '烤瓷牙', '16', 'A2', 300), (2, 1, '烤瓷牙', '17', 'A2', 300), (3, 1, '全瓷冠', '21', 'A3', 800),
    (4, 2, '全瓷冠', '11', 'A2', 750),
    (5, 3, '烤瓷牙', '36', 'A3', 320),
    (6, 4, '全瓷冠', '45', 'B1', 800), (7, 4, '全瓷冠', '46', 'B1', 800),
    (8, 5, '全瓷冠', '25', 'A1', 800);
INSERT INTO mfinance (mid, fdate) VALUES (1, '2026-03-15'), (4, '2026-03-20');
INSERT INTO binmaterial (mid, proname, mname, mcount) VALUES (1, '烤瓷牙', '金', 1.5);
INSERT INTO bridgeandlost (mid, kind, start, proname) VALUES (1, 1, '17', '烤瓷牙');
INSERT INTO hospital (name) VALUES ('协和医院'), ('友谊医院'), ('中山医院');
-- Process: 车瓷部 makes both products; 张三 does its two steps and has done 车瓷 on order 1.
INSERT INTO dept (id, name) VALUES (1, '车瓷部');
INSERT INTO dproduct (did, pname) VALUES (1, '烤瓷牙'), (1, '全瓷冠');
INSERT INTO depttoothproduce (dept, product, deptprocedure) VALUES ('车瓷部', '烤瓷牙', '车瓷'), ('车瓷部', '烤瓷牙', '上瓷'), ('车瓷部', '全瓷冠', '车瓷');
INSERT INTO employ (id, name, othername) VALUES (1, 'E001', '张三');
INSERT INTO employproduce (eid, produce) VALUES (1, '车瓷'), (1, '上瓷');
INSERT INTO systemset (id, kind, value1) VALUES (1, '车瓷部', '车瓷'), (2, '车瓷部', '上瓷');
INSERT INTO mprocedure (id, mid, dname, isfinished) VALUES (1, 1, '车瓷部', 0), (2, 2, '车瓷部', 0), (3, 5, '车瓷部', 0);
INSERT INTO mddetail (mid, mpid, dept, ename, proname, eprocedure) VALUES (1, 1, '车瓷部', '张三', '烤瓷牙', '车瓷');
